/*
 * Declares an empty MainWindow class with only a parameterless constructor.
 */
namespace CSVsplit
{
    public class MainWindow
    {
        public MainWindow()
        {
        }
    }
}
