/// <summary>
/// The game's state, shared by every handler. Fuel and health run from 0 to 1 and start full.
/// </summary>
public static class DataHandler {
    public static bool GameOver;
    public static bool GamePause;
    public static bool StartFuelDraining;
    public static float RemainingFuel = 1f;
    public static float RemainingBoost;
    public static float TruckHealth = 1f;
}
