/// <summary>
/// Declares two option enums: one for fade timing around collisions, one for picking a coordinate
/// plane or all axes.
/// </summary>
public enum FadeInOutStatus
{
    In = 0,
    Out = 1,
    InOut = 2,
    In_OutAfterCollision = 3,
    InAfterCollision = 4,
    OutAfterCollision = 5,
    InOutAfterCollision = 6,
}

public enum RandomMoveCoordinates
{
    None = 0,
    XY = 1,
    XZ = 2,
    YZ = 3,
    XYZ = 4,
}
