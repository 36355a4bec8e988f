/*
 * Base for in-game letter objects. Subclasses supply the letter and background colour, and Collect
 * reports the letter to the gameplay API.
 */
using CalsaLio.API;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Game
{
    public abstract class LetterGameBaseAsset : MonoBehaviour
    {
        public abstract char Letter { get; set; }
        public abstract Color BackgroundColor { set; }

        public virtual void Collect()
        {
            HApi.Gameplay.CollectLetter(Letter);
        }
    }
}
