/*
 * Keeps the player's nickname and avatar index in HPlayerPrefs and announces every assignment
 * through the injected NicknameChangedSignal and AvatarChangedSignal. Init seeds whichever value
 * has never been saved: a random nickname from NicknamesConfig and a random avatar index. Both go
 * through the setters, so their signals fire too.
 */
using JetBrains.Annotations;
using UnityEngine;
using CalsaLio.Config;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Profile
{
    [UsedImplicitly]
    public class ProfileModel : IProfileModel
    {
        [Inject]
        private IConfigService config;
        
        [Inject]
        private AvatarsFactory avatarsFactory;
        
        [Inject]
        public NicknameChangedSignal OnNickname { get; private set; }
        
        [Inject]
        public AvatarChangedSignal OnAvatar { get; private set; }
        
        public string Nickname
        {
            get => HPlayerPrefs.GetString(NICKNAME_KEY);
            set
            {
                // The value is trimmed before it is stored. An empty or whitespace-only value
                // keeps the current stored nickname, which is still written back and dispatched;
                // for example "  Leo  " is stored as "Leo".
                var validatedNickname = GetValidatedNickname(value);
                HPlayerPrefs.SetString(NICKNAME_KEY, validatedNickname);
                OnNickname.Dispatch(validatedNickname);
            }
        }

        public int Avatar
        {
            get => HPlayerPrefs.GetInt(AVATAR_KEY);
            set
            {
                HPlayerPrefs.SetInt(AVATAR_KEY, value);
                OnAvatar.Dispatch(value);
            }
        }

        public void Init()
        {
            Debug.Log("[Profile] Initializing...");
            if (!HPlayerPrefs.HasKey(NICKNAME_KEY))
            {
                Nickname = config.GetConfig<NicknamesConfig>().GetRandomNickname();
            }
            if (!HPlayerPrefs.HasKey(AVATAR_KEY))
            {
                // Random.Range with int arguments excludes the upper bound, so with 5 avatars the
                // index is 0 to 4.
                Avatar = UnityEngine.Random.Range(0, avatarsFactory.AvatarsCount);
            }
        }

        private const string NICKNAME_KEY = "CalsaLio.Profile.Nickname";
        private const string AVATAR_KEY = "CalsaLio.Profile.Avatar";

        private string GetValidatedNickname(string value)
        {
            var trimmedValue = value.Trim();
            return string.IsNullOrEmpty(trimmedValue) ? Nickname : trimmedValue;
        }
    }
}
