/*
 * Registers named actions with the developer tools, optionally with a category and a priority.
 * Removal takes only the name, so the name alone identifies a registered action.
 */
using UnityEngine.Events;

namespace CalsaLio.Development.API.Models {
    public interface IDevCustomActionsModel {
        void AddCustomAction(string name, UnityAction action);
        void AddCustomAction(string name, UnityAction action, string category);
        void AddCustomAction(string name, UnityAction action, string category, int priority);
        void RemoveCustomAction(string name);
    }
}
