/*
 * A signal dispatched with AuthData when authentication produces a new user ID.
 */
using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    public class OnAuthenticateSignal : HSignal<AuthData>
    {

    }
}
