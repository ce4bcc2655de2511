/*
 * Raycaster whose event priority follows the root canvas's order for screen-space overlay
 * canvases, using sortingOrder when sorting is overridden and renderOrder otherwise.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

  public class GraphicRaycasterSortOrder : GraphicRaycaster {
      Canvas thisCanvas;

      Canvas canvas {
          get {
              // Unity's object truthiness also treats a destroyed Canvas as missing, which
              // triggers a fresh lookup.
              if (thisCanvas)
                  return thisCanvas;

              thisCanvas = GetComponent<Canvas>();
              return thisCanvas;
          }
      }

      public override int renderOrderPriority {
          get {
              if (canvas.renderMode != RenderMode.ScreenSpaceOverlay) {
                  return base.renderOrderPriority;
              } else {
                  if (canvas.overrideSorting)
                      return canvas.rootCanvas.sortingOrder;
                  else
                      return canvas.rootCanvas.renderOrder;
              }
          }
      }
  }
