/*
 * A show/hide panel whose restart click handler has no body.
 */
namespace puzzle
{
    public class MorePanel : ShowHidable
    {
        public void OnClickRestart()
        {
        }
    }
}
