using UnityEngine;

/// <summary>
/// What the play area keeps of the track being driven: the checkpoint reached last.
/// </summary>
public class TrackData {
    public Vector3 LatestCheckPoint;
}
