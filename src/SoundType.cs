/// <summary>
/// This enum names four sound kinds, numbered 0 to 3 in declaration order.
/// </summary>
public enum SoundType
{
    ButtonClick,
    OwnTurn,
    TimerAlert,
    BeQuick
}
