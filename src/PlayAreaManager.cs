using UnityEngine;

/// <summary>
/// The play area: keeps the track's data, counts crashes and stars, and shows the score.
/// </summary>
public class PlayAreaManager : MonoBehaviour {

    public static PlayAreaManager Instance = null;
    public GUIText _ScoreText;
    public TrackData CurTrackData = new TrackData();
    public int _CrashCount;
    public int _StarCount;

    void Awake() {
        Instance = this;
    }

    // The race starts with the play area, and with it the fuel drain.
    void Start() {
        DataHandler.StartFuelDraining = true;
    }

    public void UpdateCrashCount() {
        _CrashCount++;
    }

    public void OnStarCollected() {
        _StarCount++;
    }

    public void UpdateScore(int score, bool flag) {
        _ScoreText.text = score.ToString();
    }
}
