using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.View {
    /// <summary>
    /// A row of letter tiles, one per letter of the word: collected letters on the active
    /// background, the rest blank on the inactive one with a dot.
    /// </summary>
    public class LettersWidget : strange.extensions.mediation.impl.View {
        private readonly List<UILetter> tiles = new List<UILetter>();
        private readonly List<GameObject> dots = new List<GameObject>();
        private int collectedCount;

        public Color ActiveBackgroundColor { private get; set; }
        public Color InactiveBackgroundColor { private get; set; }
        public Color LetterColor { private get; set; }
        public Color LetterShadowColor { private get; set; }
        public GameObject DotTemplate { private get; set; }
        public UILetter UILetterTemplate { private get; set; }

        /// <summary>
        /// Fills the next blank tile; tiles are added first if the row is shorter than the word.
        /// </summary>
        public void AddLetter(char letter, int wordLength) {
            PreparePlaceholders(wordLength);

            var tile = tiles[collectedCount];
            tile.SetLetter(letter);
            tile.SetBackgroundColor(ActiveBackgroundColor);
            Destroy(dots[collectedCount]);
            collectedCount++;
        }

        public void Clear() {
            foreach (var tile in tiles) {
                Destroy(tile.gameObject);
            }

            tiles.Clear();
            dots.Clear();
            collectedCount = 0;
        }

        public void PreparePlaceholders(int wordLength) {
            for (var i = tiles.Count; i < wordLength; i++) {
                var tile = Instantiate(UILetterTemplate, transform);
                tile.SetLetterColor(LetterColor);
                tile.SetLetterShadowColor(LetterShadowColor);
                tile.SetBackgroundColor(InactiveBackgroundColor);
                tile.EnablePlaceholder(true);
                tiles.Add(tile);
                dots.Add(Instantiate(DotTemplate, tile.transform));
            }
        }

        public void ShowWord(string collected, int wordLength) {
            Clear();
            PreparePlaceholders(wordLength);
            foreach (var letter in collected) {
                AddLetter(letter, wordLength);
            }
        }
    }
}
