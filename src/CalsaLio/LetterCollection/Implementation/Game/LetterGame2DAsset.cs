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

        /// <summary>
        /// Set by the first collect: the destroy waits for the frame's end, and a second contact
        /// in the same physics step must not report the letter again.
        /// </summary>
        private bool isCollected;

        public override void Collect()
        {
            if (isCollected)
                return;
            isCollected = true;
            base.Collect();
            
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
