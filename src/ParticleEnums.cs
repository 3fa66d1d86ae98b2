/// <summary>
/// Declares option enums for a particle system: how particles are sourced, sorted, emitted and
/// colored, how manipulators are shaped and what they change, and how transitions interpolate.
/// Every member has an explicit value, so reordering declarations keeps the numbers, but editing a
/// value changes them.
/// </summary>
public enum BRUSHDETAILC
{
    Perfect = 0,
    High = 1,
    Medium = 2,
    Low = 3,
}

public enum COLORSOURCEC
{
    Source = 0,
    LifetimeColor = 1,
}

public enum EMISSIONMODEC
{
    Time = 0,
    Scripted = 1,
}

public enum LERPTYPEC
{
    PositionColor = 0,
    Position = 1,
    Color = 2,
}

public enum MANIPULATORPROPERTYTRANSITIONC
{
    None = 0,
    Lerp = 1,
    Linear = 2,
}

/// <summary>
/// Attractor, Gravitational and Repellent here are 7, 8 and 9, while MANIPULATORTYPEC numbers its
/// attractor-style members 1, 2 and 3, so converting between the two enums by integer value
/// mismatches them.
/// </summary>
public enum MANIPULATORPROPERTYTYPEC
{
    None = 0,
    Color = 1,
    Velocity = 2,
    AdditiveVelocity = 3,
    Size = 4,
    Target = 5,
    Death = 6,
    Attractor = 7,
    Gravitational = 8,
    Repellent = 9,
    LifetimeColor = 10,
}

public enum MANIPULATORSHAPEC
{
    Sphere = 0,
    Box = 1,
}

public enum MANIPULATORTYPEC
{
    None = 0,
    Attractor = 1,
    AttractorGravitational = 2,
    Repellent = 3,
    Property = 4,
    Combined = 5,
}

public enum MESHMODEC
{
    Uv = 0,
    Vertex = 1,
}

public enum OVERFLOWMODEC
{
    SourceTransform = 0,
    ParticleSystemTransform = 1,
    World = 2,
    SourcePoint = 3,
}

public enum PIXELMODEC
{
    Bilinear = 0,
    Pixel32 = 1,
}

/// <summary>
/// Custom is the highest sorting value at 7.
/// </summary>
public enum SORTINGC
{
    Scrambled = 0,
    ScrambledLinear = 1,
    Burst = 2,
    Linear = 3,
    Reversed = 4,
    NearestNeighbor = 5,
    NearestNeighborReversed = 6,
    Custom = 7,
}

/// <summary>
/// Values run 0 to 6 with no gaps.
/// </summary>
public enum SOURCEC
{
    State = 0,
    Transform = 1,
    WorldObject = 2,
    SkinnedWorldObject = 3,
    Script = 4,
    Paint = 5,
    Projection = 6,
}

public enum SOURCESCATTERSPACEC
{
    Local = 0,
    Global = 1,
}

public enum TRANSITIONC
{
    None = 0,
    Lerp = 1,
    Fade = 2,
    Fade2 = 3,
}
