/*
 * Player profile: a nickname and an int avatar, each settable and paired with a change signal,
 * after Init.
 */
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;

namespace CalsaLio.Profile {
    public interface IProfileModel
    {
        NicknameChangedSignal OnNickname { get; }
        string Nickname { get; set; }
        AvatarChangedSignal OnAvatar { get; }
        int Avatar { get; set; }

        void Init();
    }
}
