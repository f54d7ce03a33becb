/// <summary>
/// Which way a road piece goes.
/// </summary>
public enum RoadType
{
    ROAD_FORWARD,
    ROAD_LEFT,
    ROAD_RIGHT,
}
