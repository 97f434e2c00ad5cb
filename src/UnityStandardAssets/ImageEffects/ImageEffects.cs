using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public static class ImageEffects
	{
		/// <summary>
		/// Hands the angle, in radians, and the centre and radius to the material, then draws through it.
		/// </summary>
		public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
		{
			material.SetFloat ("_Angle", angle * Mathf.Deg2Rad);
			material.SetVector ("_CenterRadius", new Vector4 (center.x, center.y, radius.x, radius.y));
			Graphics.Blit (source, destination, material);
		}
	}
}
