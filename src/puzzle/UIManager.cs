/*
 * This is the scene singleton of the puzzle UI, and it holds a MorePanel ShowHidable.
 */
namespace puzzle
{
    public class UIManager : Singleton<UIManager>
    {
        public ShowHidable MorePanel;
    }
}
