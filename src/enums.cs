/// <summary>
/// Global enums for a color's open or closed-by-ads, time or money state, sixteen animals numbered
/// 0 to 15, gizmo shapes, the axis to size by, ten screen touch regions and three markets;
/// ColorState starts at Opened = 0.
/// </summary>
public enum ColorState
{
    Opened,
    ClosedByAds,
    ClosedByTime,
    ClosedByMoney
}

public enum Animal
{
    rabbit = 0,
    fox = 1, 
    wolf = 2,
    stag = 3,
    bear = 4,
    elephant = 5,
    hippopotamus = 6,
    lion = 7,
    rhinoceros = 8,
    zebra = 9,
    gazelle = 10,
    hyena = 11,
    buffalo = 12,
    giraffe = 13,
    cheetah = 14,
    leopard = 15
}

public enum GizmoShape
{
    Cube,
    Sphere
}

public enum SizeBy
{
    Width,
    Height
}

/// <summary>
/// Screen touch position
/// </summary>
public enum TouchPosition
{
    Top,
    Middle,
    Bottom,
    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight,
    HalfTop
}

public enum Market
{
    GooglePlay,
    Amazon,
    AppStore,
}
