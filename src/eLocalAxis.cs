/// <summary>
/// The axis that SimpleTranslate moves along.
/// </summary>
public enum eLocalAxis {
    x,
    y,
    z
}
