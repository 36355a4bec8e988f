using System.Linq;
using CalsaLio.API;
using TMPro;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Game
{
    /// <summary>
    /// A 2D letter pickup, collected on its first trigger contact.
    /// </summary>
    public class LetterGame2DAsset : LetterGameBaseAsset
    {
        [SerializeField]
        private TextMeshPro text;
        [SerializeField]
        private SpriteRenderer background;

        public override char Letter
        {
            // Reads the first character; an empty text throws.
            get => text.text.First();
            set => text.text = value.ToString();
        }

        public override Color BackgroundColor
        {
            set => background.color = value;
        }

        public override void Collect()
        {
            base.Collect();
            
            // Destroyed after it reports the letter, so it is collected only once.
            Destroy(gameObject);
        }

        /// <summary>
        /// Any collider that enters collects the letter.
        /// </summary>
        protected void OnTriggerEnter2D(Collider2D other)
        {
            Collect();
        }
    }
}
