public static class TapEmFastExample
{
    public static void Run()
    {
    }
}
