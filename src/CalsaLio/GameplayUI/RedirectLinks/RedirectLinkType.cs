/*
 * Kinds of outbound redirect links; Undefined is the zero default value.
 */
namespace CalsaLio.GameplayUI.RedirectLinks {
    public enum RedirectLinkType {
        Undefined,
        FacebookEvbeTia,
        MoreEvbeTia
    }
}
