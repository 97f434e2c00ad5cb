/*
 * Vortex camera effect: after each render, passes angle, center and radius to
 * ImageEffects.RenderDistortion, with a default radius of 0.4 on both axes.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[ExecuteInEditMode]
	[AddComponentMenu ("Image Effects/Displacement/Vortex")]
	public class Vortex : ImageEffectBase
	{
		public Vector2 radius = new Vector2(0.4F, 0.4F);
		public float angle = 50;
		
		public Vector2 center = new Vector2(0.5f, 0.5f);

		// Called by camera to apply image effect
		void OnRenderImage (RenderTexture source, RenderTexture destination)
		{

			ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
		}
	}
}
