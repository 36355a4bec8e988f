/*
 * Extends the SRDebugger options service with named action options. An action can have a category
 * and a sort priority. Options can be removed one at a time by name, or all at once.
 */
using UnityEngine.Events;
using IOptionsService = SRDebugger.Services.IOptionsService;
namespace CalsaLio.Development.API.Models {
    public interface IHOptionsService : IOptionsService {
        void AddActionOption(string name, UnityAction action);
        void AddActionOption(string name, UnityAction action, string category);
        void AddActionOption(string name, UnityAction action, string category, int sortPriority);
        void RemoveActionOption(string name);
        void RemoveAllOptions();
    }
}
