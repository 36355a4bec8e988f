/*
 * Thin subclasses of Strange's Signal types for zero to four payload types, giving the project its
 * own signal base; none of them adds behavior.
 */
using JetBrains.Annotations;
using strange.extensions.signal.impl;

namespace CalsaLio.Strange
{
    [UsedImplicitly]
    public class HSignal : Signal
    {

    }

    [UsedImplicitly]
    public class HSignal<T> : Signal<T>
    {

    }

    [UsedImplicitly]
    public class HSignal<T, U> : Signal<T, U>
    {

    }

    [UsedImplicitly]
    public class HSignal<T, U, V> : Signal<T, U, V>
    {

    }

    [UsedImplicitly]
    public class HSignal<T, U, V, W> : Signal<T, U, V, W>
    {

    }
}
