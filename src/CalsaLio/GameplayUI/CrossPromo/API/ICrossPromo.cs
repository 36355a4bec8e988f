/*
 * Cross-promotion source: OnLoaded delivers the game data, IsReady checks it, and SetWatched marks
 * the game as seen.
 */
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.CrossPromo.API {
    public interface ICrossPromo {
        event UnityAction<CrossPromoGame> OnLoaded;

        bool IsReady();
        CrossPromoGame GameData { get; }
        void SetWatched();
    }
}
