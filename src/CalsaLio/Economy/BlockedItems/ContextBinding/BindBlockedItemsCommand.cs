/*
 * Registers BlockedItemsModel as the single IBlockedItemsModel instance, shared across contexts,
 * so every injection receives the same model.
 */
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.BlockedItems.ContextBinding
{
    public class BindBlockedItemsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IBlockedItemsModel>().To<BlockedItemsModel>().ToSingleton().CrossContext();
        }
    }
}
