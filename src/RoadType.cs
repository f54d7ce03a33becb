/// <summary>
/// Which way a road turns at its end.
/// </summary>
public enum RoadType
{
    ROAD_RIGHT,
    ROAD_LEFT,
}
