/*
 * Holds the debug panel's options in two collections: a list of container objects kept without
 * duplicates and a dictionary of action options keyed by name. The shorter AddActionOption
 * overloads chain down to the four-argument one, filling a missing category with DEFAULT_CATEGORY
 * and a missing priority with 0. RemoveAllOptions empties both collections together.
 */
using System.Collections.Generic;
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.SRDebugger
{
    /// <summary>
    /// The debug panel's options: option containers and named actions, each action with a category
    /// and a sort priority. An action added again under its name replaces the first.
    /// </summary>
    [UsedImplicitly]
    public class HOptionsService : IHOptionsService
    {
        private const string DEFAULT_CATEGORY = "Default";

        private readonly List<object> containers = new List<object>();
        private readonly Dictionary<string, ActionOption> actions = new Dictionary<string, ActionOption>();

        /// <summary>What the panel shows: the containers and the actions by name.</summary>
        public IReadOnlyList<object> Containers => containers;
        public IReadOnlyDictionary<string, ActionOption> Actions => actions;

        public void AddContainer(object obj)
        {
            // Contains compares with Equals, so adding an object already held is ignored and the
            // list keeps one entry per object.
            if (!containers.Contains(obj))
            {
                containers.Add(obj);
            }
        }

        public void RemoveContainer(object obj)
        {
            // Remove returns false and changes nothing when the object is not held.
            containers.Remove(obj);
        }

        public void AddActionOption(string name, UnityAction action)
        {
            AddActionOption(name, action, DEFAULT_CATEGORY);
        }

        public void AddActionOption(string name, UnityAction action, string category)
        {
            AddActionOption(name, action, category, 0);
        }

        public void AddActionOption(string name, UnityAction action, string category, int sortPriority)
        {
            // The indexer overwrites an existing entry where Add would throw, so adding "Reload"
            // twice keeps only the second action, category and priority.
            actions[name] = new ActionOption(action, category, sortPriority);
        }

        public void RemoveActionOption(string name)
        {
            actions.Remove(name);
        }

        public void RemoveAllOptions()
        {
            containers.Clear();
            actions.Clear();
        }

        /// <summary>
        /// Immutable record of one action: its callback, its category and its sort priority.
        /// </summary>
        public class ActionOption
        {
            public readonly UnityAction Action;
            public readonly string Category;
            public readonly int SortPriority;

            public ActionOption(UnityAction action, string category, int sortPriority)
            {
                Action = action;
                Category = category;
                SortPriority = sortPriority;
            }
        }
    }
}
