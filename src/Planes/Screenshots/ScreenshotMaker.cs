/*
 * Captures store screenshots on demand: pressing K switches both UI canvases to camera space. For
 * each target resolution it then resizes the orthographic camera and the canvases to that aspect,
 * renders the main camera into a temporary texture and writes it as a PNG. Camera size and canvas
 * mode are restored afterwards, and a batch counter in the file names keeps each run's files
 * apart. The gameplay UI scene and a WindowCanvas must be loaded when it wakes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalsaLio.Loader;
using CalsaLio.Windows;
using Planes.Utilities;
using Planes.Utilities.ScreenBounds;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Planes.Screenshots
{
    public class ScreenshotMaker : MonoBehaviour
    {
        private enum ScreenshotType
        {
            iPhone,
            iPad,
            iPhoneX,
            GP
        }

        private const int CANVAS_SCALER_RES_Y = 1080;

        /// <summary>
        /// Two-digit batch number used in file names, starting at 01 and raised after each full
        /// set.
        /// </summary>
        private int index = 1;

        private readonly Dictionary<ScreenshotType, Vector2> resolutions = new Dictionary<ScreenshotType, Vector2>
        {
            { ScreenshotType.GP, new Vector2(1242, 2208) },
            { ScreenshotType.iPhone, new Vector2(1242, 2208) },
            { ScreenshotType.iPad, new Vector2(2048, 2732) },
            { ScreenshotType.iPhoneX, new Vector2(1125, 2436) },
        };

        private string directory;

        private Canvas gameplayCanvas;
        private Canvas windowsCanvas;

        private void Awake()
        {
            // In the editor, Application.dataPath is the Assets folder, so screenshots land beside
            // it in the project folder; CreateDirectory does nothing if the folder already exists.
            directory = string.Format(Directory.GetParent(Application.dataPath) + "/Screenshots");
            Directory.CreateDirectory(directory);

            GetFrameworkUI();
        }

        /// <summary>
        /// The windows canvas is the framework's WindowCanvas; the gameplay one is the canvas of
        /// the gameplay UI scene.
        /// </summary>
        private void GetFrameworkUI()
        {
            windowsCanvas = FindObjectOfType<WindowCanvas>().GetComponent<Canvas>();
            // First throws if no root object of the scene has a Canvas in its children.
            gameplayCanvas = SceneManager.GetSceneByName(SceneName.GAMEPLAY_UI).GetRootGameObjects()
                .Select(x => x.GetComponentInChildren<Canvas>()).First(x => x != null);
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.K))
            {
                MakeScreenshots();
            }
        }

        public void MakeScreenshots()
        {
            // Overlay canvases are not rendered by a camera, so the UI is moved onto the camera
            // for capture and restored afterwards, as is the camera's size.
            ChangeGUISpace(RenderMode.ScreenSpaceCamera);
            float cameraSize = Camera.main.orthographicSize;
            foreach (var resolution in resolutions)
            {
                CaptureScreenshot(resolution.Key, resolution.Value);
            }
            Camera.main.orthographicSize = cameraSize;
            ChangeGUISpace(RenderMode.ScreenSpaceOverlay);
            index++;
        }

        private void ChangeGUISpace(RenderMode renderMode)
        {
            gameplayCanvas.renderMode = renderMode;
            windowsCanvas.renderMode = renderMode;

            // Camera mode needs worldCamera to draw the canvases; overlay mode ignores it.
            gameplayCanvas.worldCamera = Camera.main;
            windowsCanvas.worldCamera = Camera.main;

            Canvas.ForceUpdateCanvases();
        }

        private void CaptureScreenshot(ScreenshotType type, Vector2 resolution)
        {
            AdjustCameraSize(resolution);
            AdjustFrameworkGUI(resolution);

            var tempRenderTexture = new RenderTexture((int)resolution.x, (int)resolution.y, 24);
            var image = new Texture2D((int)resolution.x, (int)resolution.y, TextureFormat.RGB24, false);

            // ReadPixels copies from RenderTexture.active, so the texture must be active and
            // rendered into before the read.
            RenderTexture.active = tempRenderTexture;
            Camera.main.targetTexture = tempRenderTexture;
            Camera.main.Render();

            image.ReadPixels(new Rect(0, 0, (int)resolution.x, (int)resolution.y), 0, 0);

            SaveScreenshot(GetScreenShotName(type), image);

            // Both textures are released for each resolution, and Clear also points the camera
            // back at the screen.
            Clear(tempRenderTexture);
            Destroy(image);

        }

        /// <summary>
        /// Keeps the world width of the play area in view at the capture's aspect.
        /// </summary>
        private void AdjustCameraSize(Vector2 resolution)
        {
            // Orthographic size is half the view height: for a width of 10 world units at
            // 1242×2208, size = 5 × 2208 / 1242 ≈ 8.89.
            Camera.main.orthographicSize = ScreenWorldPoints.ScreenSize.x / 2f * resolution.y / resolution.x;
        }

        private void AdjustFrameworkGUI(Vector2 resolution)
        {
            // Canvases keep 1080 units of height and take their width from the aspect: 1080 / 2208
            // ≈ 0.489, times 1242 ≈ 608 units wide. The float resolution keeps this from integer
            // division.
            float scale = CANVAS_SCALER_RES_Y / resolution.y;
            var gameplayRect = gameplayCanvas.GetComponent<RectTransform>();
            var windowsRect = windowsCanvas.GetComponent<RectTransform>();

            gameplayRect.sizeDelta = new Vector2(scale * resolution.x, CANVAS_SCALER_RES_Y);
            windowsRect.sizeDelta = new Vector2(scale * resolution.x, CANVAS_SCALER_RES_Y);

            LayoutRebuilder.ForceRebuildLayoutImmediate(windowsRect);
            LayoutRebuilder.ForceRebuildLayoutImmediate(gameplayRect);
            Canvas.ForceUpdateCanvases();
        }

        private void SaveScreenshot(string filename, Texture2D screenShot)
        {
            byte[] bytes = screenShot.EncodeToPNG();
            File.WriteAllBytes(filename, bytes);
            Debug.LogFormat("Screenshot created: {0}", filename);
        }

        private static void Clear(RenderTexture renderTexture)
        {
            Camera.main.targetTexture = null;
            RenderTexture.active = null;
            Destroy(renderTexture);
        }

        private string GetScreenShotName(ScreenshotType type)
        {
            // Gives names such as Screenshots/Screen_iPad_01.png.
            return string.Format("{0}/Screen_{1}_{2}.png",
                                 directory, type, index.ToString("00"));
        }
    }
}
