namespace puzzle
{
    public class LevelManager : Singleton<LevelManager>
    {
        // Set by the gameplay (absent from this code).
        public int Score;
    }
}
