/*
 * Stops all coroutines through CoroutineManager, the same manager the remove-ads mediator uses to
 * start its polling.
 */
using CalsaLio.Strange;
using UnityEngine;
using CalsaLio.Utils;

namespace CalsaLio.Settings.ClearData
{
    public class ClearCoroutinesCommand : HCommand
    {
        public override void Execute()
        {
            CoroutineManager.StopAllCoroutines();
        }
    }
}
