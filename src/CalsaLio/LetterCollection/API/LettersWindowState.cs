/*
 * Modes of the letters window: showing letters or showing a timer.
 */
namespace CalsaLio.LetterCollection.API
{
    public enum LettersWindowState
    {
        Letters,
        Timer
    }
}
