/*
 * Renderer version of the chromakey component. At init it finds the single-color shader by name
 * and keeps the renderer's own shader. While chromakey is on it swaps the material to that shader
 * with the chromakey color, and it puts the original shader back when chromakey is off.
 */
using UnityEngine;

namespace CalsaLio.API.Utils.Chromakey
{
    public class ChromakeyRenderer : ChromakeyComponent
    {
        private const string SINGLE_COLOR_SHADER_NAME = "Dorrania/CalsaLio/SingleColor";

        private Renderer targetRenderer;

        private Shader chromakeyShader;
        private Shader selfShader;

        protected override void Init()
        {
            // Shader.Find returns null for a shader that is not part of the build, and then init
            // stops with isInitialized still false.
            chromakeyShader = Shader.Find(SINGLE_COLOR_SHADER_NAME);

            if (chromakeyShader == null)
            {
                Debug.LogErrorFormat("Shader {0} was not found. Make sure it is referenced somewhere in the project", SINGLE_COLOR_SHADER_NAME);
                return;
            }

            targetRenderer = GetComponent<Renderer>();

            if (targetRenderer != null)
            {
                // Reading renderer.material gives this renderer its own material instance, so
                // later shader swaps do not alter the shared material asset.
                selfShader = targetRenderer.material.shader;
            }
            else
            {
                Debug.LogErrorFormat("Can't find any Renderer at {0} game object", name);
                return;
            }

            isInitialized = true;
        }

        protected override void Switch(Color color, bool isEnabled)
        {
            var material = targetRenderer.material;

            if (isEnabled)
            {
                material.shader = chromakeyShader;
                // The color is set after the shader swap, so it goes to the _SingleColor property
                // of the chromakey shader.
                material.SetColor("_SingleColor", color);
            }
            else
            {
                material.shader = selfShader;
            }
        }
    }
}
