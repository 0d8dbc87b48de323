public static class PuzzleExample
{
    public static void Run()
    {
    }
}
