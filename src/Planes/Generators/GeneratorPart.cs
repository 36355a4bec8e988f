/*
 * Picks a random subset of its listed colliders, none of which belongs to or touches a collider in
 * the avoid list or another pick. Gen shuffles objects and walks them once with the iters cursor,
 * taking at most objectCountRange.Max picks. AddChilden fills objects from the hierarchy in the
 * editor.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using System.Linq;
using Planes.Utilities;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Planes.Generators
{
    public class GeneratorPart : MonoBehaviour
    {
        [SerializeField] private MinMax objectCountRange;
        [SerializeField] private List<Collider2D> objects = new List<Collider2D>();
        /// <summary>
        /// Cursor into the shuffled list, shared by Gen and DrawRandomObject and reset at the start
        /// of each Gen.
        /// </summary>
        private int iters = 0;

        public List<Collider2D> Gen(List<Collider2D> avoids)
        {
            objects.Shuffle();
            iters = 0;
            var rollbackList = new List<Collider2D>();
            var generated = new List<Collider2D>();
            do
            {
                var drawn = DrawRandomObject(avoids, rollbackList);
                if (drawn == null) break;
                generated.Add(drawn);
                // Keeps later picks from overlapping earlier ones.
                rollbackList.Add(drawn);
            }
            while (generated.Count < objectCountRange.Max && generated.Count < objects.Count);
            return generated;
        }

        /// <summary>
        /// Steps through the shuffled list from the shared cursor; returns null once the list is used
        /// up.
        /// </summary>
        private Collider2D DrawRandomObject(params List<Collider2D>[] avoids)
        {
            Collider2D candidate;
            do
            {
                if (iters >= objects.Count) return null;
                candidate = objects[iters];
                iters++;
            }
            while (avoids.Any(x => x.Contains(candidate) || avoids.Any(y => y.Any(z => z.IsTouching(candidate)))));
            // Also logs when the very last entry was just accepted.
            if (iters >= objects.Count) Debug.LogError("max iters " + name);
            return candidate;
        }

        [Button]
        private void AddChilden()
        {
            objects.Clear();
            objects.AddRange(GetComponentsInChildren<Collider2D>());
        }
    }
}
