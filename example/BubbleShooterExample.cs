public static class BubbleShooterExample
{
    public static void Run()
    {
    }
}
