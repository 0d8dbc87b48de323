public static class CarRaceExample
{
    public static void Run()
    {
    }
}
