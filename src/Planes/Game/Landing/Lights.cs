/*
 * Animates one landing strip's runway lights. Touching an aircraft bound for this strip starts a
 * repeating sweep that turns the lights on group by group. An aircraft reaching this strip's
 * target turns them all on. Releasing any aircraft stops every sweep and turns all lights off.
 * Lights start off in Start, and the context menu can rebuild the list from children.
 */
using Planes.CoreModules;
using Planes.Game.Aircrafts;
using Planes.GameInput;
using Planes.Utilities;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Planes.Game.Landing
{
    public class Lights : MonoBehaviour
    {
        /// <summary>
        /// Seconds between one group of lights and the next within a sweep.
        /// </summary>
        [SerializeField] private float lightsOffset = 0.05f;
        /// <summary>
        /// Number of consecutive lights turned on per step of a sweep.
        /// </summary>
        [SerializeField] private int lightsAtOnce = 2;
        [SerializeField] private List<LandingLight> lights = new List<LandingLight>();

        private LandingStrip targetLandingStrip;

        private void Awake()
        {
            targetLandingStrip = GetComponentInParent<LandingStrip>();
        }

        private void OnEnable()
        {
            Core.GameInput.OnAircraftTouched += TryToLightPath;
            Core.GameInput.OnAircraftUntouched += StopLights;
            Core.GameInput.OnAircraftOnTarget += OnAircraftOnTarget;
        }

        private void OnDisable()
        {
            if (PlanesSingleton<Core>.Instance != null)
            {
                Core.GameInput.OnAircraftTouched -= TryToLightPath;
                Core.GameInput.OnAircraftUntouched -= StopLights;
                Core.GameInput.OnAircraftOnTarget -= OnAircraftOnTarget;
            }
        }

        private void OnAircraftOnTarget(Aircraft aircraft)
        {
            // Turns every light on but does not stop sweeps already running.
            if (aircraft.TargetStripType == targetLandingStrip.Type)
                LightAll();
        }

        private void Start()
        {
            for (int i = 0; i < lights.Count; i++)
                lights[i].TurnOff();
        }

        private void LightAll()
        {
            for (int i = 0; i < lights.Count; i++)
                lights[i].TurnOn();
        }

        private void TryToLightPath(Aircraft aircraft)
        {
            // Each matching touch starts its own loop, and all of them end only in StopLights.
            if (aircraft.TargetStripType == targetLandingStrip.Type)
                StartCoroutine(LightPath());
        }

        IEnumerator LightPath()
        {
            // Starts two sweeps half a second apart, then waits 2 s, giving a 2.5 s cycle. Sweeps
            // only turn lights on, so after the first sweep the lights stay lit until StopLights.
            while (true)
            {
                StartCoroutine(LightPathCoroutine());

                yield return new WaitForSeconds(0.5f);

                StartCoroutine(LightPathCoroutine());

                yield return new WaitForSeconds(2);
            }
        }

        IEnumerator LightPathCoroutine()
        {
            // Takes the lights in consecutive groups. For example, with 6 lights, 2 at once and a
            // 0.05 s offset, it lights 0–1, then 2–3, then 4–5, so the sweep takes about 0.15 s.
            for (int i = 0; i < lights.Count; i += lightsAtOnce)
            {
                for (int j = 0; j < lightsAtOnce; j++)
                {
                    lights[i + j].TurnOn();
                }

                yield return new WaitForSeconds(lightsOffset);
            }
        }

        /// <summary>
        /// Stops the sweeps for this strip and turns its lights off, so the next touch sweeps from
        /// dark.
        /// </summary>
        private void StopLights()
        {
            StopAllCoroutines();
            for (int i = 0; i < lights.Count; i++)
                lights[i].TurnOff();
        }

        [ContextMenu("AddChildsToComponent")]
        private void AddChildsToComponent()
        {
            // Replaces the list with every LandingLight on this object or its children, in
            // hierarchy order.
            lights.Clear();

            lights.AddRange(GetComponentsInChildren<LandingLight>());
        }
    }
}
