/*
 * Paints car materials from a colour held in hue, saturation and brightness form, and the
 * paintingType string decides which materials change and how. SetThumpPositions sets that colour
 * from colorToSet and broadcasts it to the parent's children. SetHue and SetSaturationBrightness
 * each change part of it and repaint. ApplyColor writes colour, smoothness and metallic values to
 * the shared materials on TheManager or to the assigned materials, then broadcasts OnColorChange.
 */
using UnityEngine;

public class TuningColorSetter : MonoBehaviour {
	public Color colorToSet;
	public string paintingType;

	public Material materialToSet;
	public Material mattwo;
	public Material[] materialsToSet;

	public HSBColor  color ;

	public float transparency;
	public float softness;
	public float metallic;

	/// <summary>
	/// Converts colorToSet to HSB and stores it in color, which later hue and saturation edits
	/// change, then sends it as SetColor to the parent and all its descendants.
	/// </summary>
	public void SetThumpPositions () {

		color = HSBColor.FromColor (colorToSet);

		transform.parent.BroadcastMessage ("SetColor", color);
	}




	/// <summary>
	/// Only a branch whose string matches exactly runs; an unknown paintingType changes no material
	/// but still broadcasts OnColorChange.
	/// </summary>
	public void ApplyColor(){

		// Eleven body materials get the HSB colour plus the same _Glossiness and _Metallic values,
		// which are the smoothness and metallic properties of Unity's Standard shader.
		if (paintingType == "fullBody") {

			TheManager.backBumperMat.color = color.ToColor ();
			TheManager.frontBumperMat.color = color.ToColor ();
			TheManager.sidePanelMat.color = color.ToColor ();
			TheManager.wideBodyMat.color = color.ToColor ();
			TheManager.doorMat.color = color.ToColor ();
			TheManager.hoodMat.color = color.ToColor ();
			TheManager.roofMat.color = color.ToColor ();
			TheManager.bagMat.color = color.ToColor ();

			TheManager.hoodInletMat.color = color.ToColor ();
			TheManager.roofScoopMat.color = color.ToColor ();
			TheManager.spoilerMat.color = color.ToColor ();



			TheManager.backBumperMat.SetFloat ("_Glossiness", softness);
			TheManager.frontBumperMat.SetFloat ("_Glossiness", softness);
			TheManager.sidePanelMat.SetFloat ("_Glossiness", softness);
			TheManager.wideBodyMat.SetFloat ("_Glossiness", softness);
			TheManager.doorMat.SetFloat ("_Glossiness", softness);
			TheManager.hoodMat.SetFloat ("_Glossiness", softness);
			TheManager.roofMat.SetFloat ("_Glossiness", softness);
			TheManager.bagMat.SetFloat ("_Glossiness", softness);

			TheManager.hoodInletMat.SetFloat ("_Glossiness", softness);
			TheManager.roofScoopMat.SetFloat ("_Glossiness", softness);
			TheManager.spoilerMat.SetFloat ("_Glossiness", softness);


			TheManager.backBumperMat.SetFloat ("_Metallic", metallic);
			TheManager.frontBumperMat.SetFloat ("_Metallic", metallic);
			TheManager.sidePanelMat.SetFloat ("_Metallic", metallic);
			TheManager.wideBodyMat.SetFloat ("_Metallic", metallic);
			TheManager.doorMat.SetFloat ("_Metallic", metallic);
			TheManager.hoodMat.SetFloat ("_Metallic", metallic);
			TheManager.roofMat.SetFloat ("_Metallic", metallic);
			TheManager.bagMat.SetFloat ("_Metallic", metallic);

			TheManager.hoodInletMat.SetFloat ("_Metallic", metallic);
			TheManager.roofScoopMat.SetFloat ("_Metallic", metallic);
			TheManager.spoilerMat.SetFloat ("_Metallic", metallic);

		}





		// Colours only the assigned material and leaves TheManager's shared materials untouched.
		if (paintingType == "singlePart") {

			materialToSet.color = color.ToColor ();
			materialToSet.SetFloat ("_Glossiness", softness);
			materialToSet.SetFloat ("_Metallic", metallic);

		}





		if (paintingType == "windows") {

			// The alpha written here stays in color, so later applies of any type reuse this
			// transparency.
			color.a = transparency;
			TheManager.frontWindowMat.color = color.ToColor ();
			TheManager.backWindowMat.color = color.ToColor ();
			TheManager.sideWindowMat.color = color.ToColor ();
			TheManager.sideBackWindowMat.color = color.ToColor ();

		}


		if (paintingType == "windowsSingle") {

			color.a = transparency;
			materialToSet.color = color.ToColor ();
		

		}

		// Tints two materials, materialToSet and mattwo, with the same translucent colour.
		if (paintingType == "windowsSide") {

			color.a = transparency;
			materialToSet.color = color.ToColor ();
			mattwo.color = color.ToColor ();

			}



		// Only the eight main body panels get the overlay colour; the hood inlet, roof scoop and
		// spoiler are left as they are.
		if (paintingType == "vinyl") {

			color.a = transparency;
			TheManager.backBumperMat.SetColor ("_OverlayColor", color.ToColor ());
			TheManager.frontBumperMat.SetColor ("_OverlayColor", color.ToColor ());
			TheManager.sidePanelMat.SetColor ("_OverlayColor", color.ToColor ());
			TheManager.wideBodyMat.SetColor ("_OverlayColor", color.ToColor ());
			TheManager.doorMat.SetColor ("_OverlayColor", color.ToColor ());
			TheManager.hoodMat.SetColor ("_OverlayColor", color.ToColor ());
			TheManager.roofMat.SetColor ("_OverlayColor", color.ToColor ());
			TheManager.bagMat.SetColor ("_OverlayColor", color.ToColor ());

		}





		// Uses colorToSet directly, so hue and saturation edits to color have no effect here,
		// though the broadcast below still sends color.
		if (paintingType == "metallicFull") {


			TheManager.backBumperMat.color = colorToSet;
			TheManager.frontBumperMat.color = colorToSet;
			TheManager.sidePanelMat.color = colorToSet;
			TheManager.wideBodyMat.color = colorToSet;
			TheManager.doorMat.color = colorToSet;
			TheManager.hoodMat.color = colorToSet;
			TheManager.roofMat.color = colorToSet;
			TheManager.bagMat.color = colorToSet;


			TheManager.hoodInletMat.color = colorToSet;
			TheManager.roofScoopMat.color = colorToSet;
			TheManager.spoilerMat.color = colorToSet;


			TheManager.backBumperMat.SetFloat ("_Glossiness", softness);
			TheManager.frontBumperMat.SetFloat ("_Glossiness", softness);
			TheManager.sidePanelMat.SetFloat ("_Glossiness", softness);
			TheManager.wideBodyMat.SetFloat ("_Glossiness", softness);
			TheManager.doorMat.SetFloat ("_Glossiness", softness);
			TheManager.hoodMat.SetFloat ("_Glossiness", softness);
			TheManager.roofMat.SetFloat ("_Glossiness", softness);
			TheManager.bagMat.SetFloat ("_Glossiness", softness);


			TheManager.hoodInletMat.SetFloat ("_Glossiness", softness);
			TheManager.roofScoopMat.SetFloat ("_Glossiness", softness);
			TheManager.spoilerMat.SetFloat ("_Glossiness", softness);

	

			TheManager.backBumperMat.SetFloat ("_Metallic", metallic);
			TheManager.frontBumperMat.SetFloat ("_Metallic", metallic);
			TheManager.sidePanelMat.SetFloat ("_Metallic", metallic);
			TheManager.wideBodyMat.SetFloat ("_Metallic", metallic);
			TheManager.doorMat.SetFloat ("_Metallic", metallic);
			TheManager.hoodMat.SetFloat ("_Metallic", metallic);
			TheManager.roofMat.SetFloat ("_Metallic", metallic);
			TheManager.bagMat.SetFloat ("_Metallic", metallic);


			TheManager.hoodInletMat.SetFloat ("_Metallic", metallic);
			TheManager.roofScoopMat.SetFloat ("_Metallic", metallic);
			TheManager.spoilerMat.SetFloat ("_Metallic", metallic);
		

		}



		// Works like singlePart but uses the raw RGB colorToSet.
		if (paintingType == "metallicSingle") {

			materialToSet.color = colorToSet;
			materialToSet.SetFloat ("_Glossiness", softness);
			materialToSet.SetFloat ("_Metallic", metallic);

		}



		// DontRequireReceiver lets this run even when no object under the parent handles
		// OnColorChange.
		transform.parent.BroadcastMessage ("OnColorChange", color,SendMessageOptions.DontRequireReceiver);



	}



	/// <summary>
	/// Private, so it can be reached from outside only through Unity messages by name; it replaces
	/// the hue and repaints at once.
	/// </summary>
	void SetHue (float hue) {
		color.h = hue;
		ApplyColor ();
	}

	/// <summary>
	/// Takes saturation from x and brightness from y, then repaints.
	/// </summary>
	void SetSaturationBrightness (Vector2 sb) {
		color.s = sb.x;
		color.b = sb.y;
		ApplyColor ();
	}
}
