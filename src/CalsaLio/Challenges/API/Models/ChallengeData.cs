/*
 * Runtime state of one challenge: its config, its position index, a completion flag and the last
 * failure message. Only the completion flag and the fail message can change after construction.
 */
using System;
using CalsaLio.Challenges.API.Configs;

namespace CalsaLio.Challenges.API.Models
{
    public class ChallengeData
    {
        public ChallengeData(ChallengeConfigData configData, int index, bool isCompleted = false)
        {
            ConfigData = configData;
            IsCompleted = isCompleted;
            Index = index;
        }

        public ChallengeConfigData ConfigData { get; private set; }

        public bool IsCompleted { get; private set; }

        public int Index { get; private set; }
        public string LastFailMessage { get; set; }

        public void SetCompleted(bool completed)
        {
            IsCompleted = completed;
        }
    }
}
