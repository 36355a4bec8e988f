/*
 * Settable current score and read-only best score, each with a change signal; TryUpdateBestScore
 * returns a bool.
 */
namespace CalsaLio.Score {
    public interface IScoreModel
    {
        int CurrentScore { get; set; }
        int BestScore { get; }
        OnCurrentScoreChangeSignal OnCurrentScoreChange { get; }
        OnBestScoreChangeSignal OnBestScoreChange { get; }

        bool TryUpdateBestScore();
    }
}
