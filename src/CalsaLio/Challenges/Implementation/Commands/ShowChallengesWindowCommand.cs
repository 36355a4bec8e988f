/*
 * Has the window factory create the challenges window with the list-building constructor type,
 * then shows it; no constructor instance is passed in.
 */
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ShowChallengesWindowCommand : HCommand
    {
        [Inject] private WindowFactory windowFactory;

        public override void Execute()
        {
            windowFactory
                .CreateWindow<ChallengesWindow, ChallengesWindowConstructor>()
                .Show();
        }
    }
}
