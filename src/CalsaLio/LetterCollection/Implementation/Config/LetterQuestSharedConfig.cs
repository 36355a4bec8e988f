/*
 * Holds the word pool and picks a random word from it, optionally avoiding given words.
 */
using System.Linq;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Config
{
    [CreateAssetMenu(
        fileName = "LetterQuestSharedConfig",
        menuName = "CalsaLio/LetterQuest/LetterQuestSharedConfig")]
    public class LetterQuestSharedConfig : AbstractConfig
    {
        [SerializeField]
        private string[] wordPool;

        public string[] WordPool => wordPool;

        public string GetRandomWord(string[] wordsToSkip = null)
        {
            string[] poolResult = wordsToSkip != null ? wordPool.Where(p => !wordsToSkip.Contains(p)).ToArray() : wordPool;
            // If every word is skipped, the full pool is used again; for example, pool {A, B} with
            // both skipped still returns A or B.
            poolResult = poolResult.Length == 0 ? wordPool : poolResult;
            
            // Integer Range excludes its upper bound, so the index runs from 0 to Length-1.
            return poolResult[UnityEngine.Random.Range(0, poolResult.Length)];
        }
    }
}
