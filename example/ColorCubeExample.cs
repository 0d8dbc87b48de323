public static class ColorCubeExample
{
    public static void Run()
    {
    }
}
