using UnityEngine;

namespace Mmo {
    public class GuiUtils {
        public enum SpaceType {
            AndroidScreen,
        }

        /// <summary>
        /// The rect of the object's world corners in screen pixels, with y measured from the top of
        /// the screen as Android's is.
        /// </summary>
        public static Rect GetRectInCanvas(RectTransform rt, Canvas canvas, Camera camera, SpaceType type) {
            Vector3[] corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            Vector3 min = camera.WorldToScreenPoint(corners[0]);
            Vector3 max = camera.WorldToScreenPoint(corners[2]);
            return new Rect(min.x, Screen.height - max.y, max.x - min.x, max.y - min.y);
        }
    }
}
