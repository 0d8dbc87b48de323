public static class LudoExample
{
    public static void Run()
    {
    }
}
