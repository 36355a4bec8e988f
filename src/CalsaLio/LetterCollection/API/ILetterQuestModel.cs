/*
 * Daily letter quest front end that joins word data and letter data. TryGetLetter yields a letter
 * and can be forced. CollectLetter records it and can skip the gameplay count. ClaimWord claims
 * the word, and TryGetLetterGameObject returns a letter object under an optional parent.
 */
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    public interface ILetterQuestModel
    {
        bool IsEnabled { get; }
        IWordData WordData { get; }
        ILetterData LetterData { get; }
        bool WasActivated { get; }

        void Init();

        bool TryGetLetter(out char letter, bool force = false);

        void CollectLetter(char letter, bool ignoreGameplayCount = false);

        void ClaimWord();

        bool TryGetLetterGameObject(out GameObject letterGameObject, Transform parent = null);
    }
}
