/*
 * Shows a short text message near the bottom of the screen using IMGUI. ShowText stores the text
 * and duration in static fields, so every active Toast draws the same message. OnGUI fades the
 * message in over about a second, holds it, and fades it out during the last second of the
 * duration.
 */
using UnityEngine;

namespace com.zalrenix.dalretro.util
{
    public class Toast : MonoBehaviour
    {
        /// <summary>
        /// Seconds of display after the fade-in.
        /// </summary>
        public const int LENGTH_LONG = 5;
        public const int LENGTH_SHORT = 3;
        private static GUIContent guiContent;
        private static float m_time;
        private static int m_depth = 0;


        private Texture2D m_textureBG;
        protected GUIStyle m_textStyle;
        private static float TransitionIn { get; set; }

        protected GUIStyle StyledText
        {
            get
            {
                if (m_textStyle == null)
                {
                    m_textStyle = new GUIStyle(GUI.skin.label);
                    // Customize your GUIStyle
                    m_textStyle.fontSize = 21;
                    m_textStyle.fixedHeight = 30;
                    m_textStyle.richText = true;
                    m_textStyle.fontStyle = FontStyle.Bold;
                    m_textStyle.normal.textColor = new Color(0.8f, 0.8f, 0.8f);
                }
                return m_textStyle;
            }
        }

        #region MonoBehaviour
        private void Awake()
        {
            // A one-pixel black texture at 75% opacity, stretched behind the label as its
            // backdrop.
            m_textureBG = new Texture2D(1, 1, TextureFormat.RGBA32, false);
            m_textureBG.SetPixel(0, 0, new Color(0f, 0f, 0f, 0.75f));
            m_textureBG.Apply();
        }
        private void OnGUI()
        {
            if (m_time <= 0)
                return;
            // Present this IMGUI on top.
            if (m_depth == 0)
            {
                // Captured once per message, because ShowText resets m_depth to zero.
                m_depth = GUI.depth - 1;
            }
            GUI.depth = m_depth;

            //Manage transition
            if (TransitionIn <= 1)
            {
                GUI.color = Color.Lerp(Color.clear, GUI.color, TransitionIn);
                // OnGUI runs for several events each frame; advancing only on Repaint moves the
                // timer once per frame.
                if (Event.current.type == EventType.Repaint)
                    TransitionIn += Time.deltaTime;
            }
            else
            {
                if (Event.current.type == EventType.Repaint)
                    m_time -= Time.deltaTime;
                // Color.Lerp clamps its factor, so the toast stays opaque until under one second
                // remains. A LENGTH_SHORT toast shows for about four seconds including the
                // fade-in.
                GUI.color = Color.Lerp(Color.clear, GUI.color, m_time);
            }

            Rect layout = GUILayoutUtility.GetRect(guiContent, StyledText);
            // Centres the label horizontally and puts its top at 90% of the leftover height, near
            // the bottom edge.
            Rect rect = new Rect((Screen.width - layout.width) * 0.5f, (Screen.height - layout.height) * 0.9f, layout.width, layout.height);
            GUI.DrawTexture(new Rect(rect.xMin - 5, rect.yMin - 5, rect.width + 10, rect.height + 10), m_textureBG);
            GUI.Label(rect, guiContent, StyledText);
        }
        #endregion

        public static void ShowText(string text, int time = LENGTH_SHORT)
        {
            guiContent = new GUIContent(text);
            m_time = time;
            // Resetting the fade-in and the depth lets a new message replace any message already
            // showing.
            TransitionIn = m_depth = 0;
        }
    }
}
