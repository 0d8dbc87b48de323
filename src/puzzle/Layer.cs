namespace puzzle
{
    /// <summary>
    /// Named as the layers are (Extensions.GetMask looks them up by name).
    /// </summary>
    public enum Layer
    {
        Default = 0,
        UI = 5
    }
}
