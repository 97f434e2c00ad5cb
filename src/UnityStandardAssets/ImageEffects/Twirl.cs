/*
 * Builds and caches meshes of point-like triangles, one per cell of a width-by-height grid, split
 * into chunks of at most 21666 triangles per draw call, and defines the Twirl camera effect, which
 * hands its angle, center and radius to ImageEffects.RenderDistortion on every rendered frame.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	internal class Triangles {
		static Mesh[] meshes = null;
		static int currentTris = 0;
				
		static bool HasMeshes() {
			if (meshes == null) return false;
			for (int i = 0; i < meshes.Length; i++) {
				if (meshes[i] == null) return false;
			}
			return true;
		}
		
		static void Cleanup () {
			if (meshes == null) return;
			for (int i = 0; i < meshes.Length; i++) {
				if (meshes[i] != null) {
					GameObject.DestroyImmediate (meshes[i]);
					meshes[i] = null;
				}
			}
			meshes = null;
		}
		
		static Mesh[] GetMeshes (int totalWidth, int totalHeight) {
			// Reuses the cache only when every mesh exists and the cell count matches; asking
			// twice for 100 by 50 returns the same array.
			if (HasMeshes () && currentTris == totalWidth*totalHeight) return meshes;
			
			const int maxTrisPerDrawCall = 21666;
			int totalTris = totalWidth * totalHeight;
			currentTris = totalTris;
			// Example: 50000 triangles over 21666 gives ceil(2.31) = 3 meshes, holding 21666,
			// 21666 and 6668.
			int meshCount = Mathf.CeilToInt(1.0f*totalTris/(1.0f*maxTrisPerDrawCall));
			meshes = new Mesh[meshCount];
			int i = 0, tris = 0;
			
			for (tris = 0; tris < totalTris; ) {
				int trisInThisMesh = Mathf.FloorToInt(Mathf.Clamp(totalTris-tris,0,maxTrisPerDrawCall));
				meshes[i] = GetMesh (trisInThisMesh, tris, totalWidth, totalHeight);
				i++;
				tris += maxTrisPerDrawCall;
			}
			return meshes;
		}
		
		static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
			Mesh m = new Mesh();
			m.hideFlags = HideFlags.DontSave;
			Vector3[] verts = new Vector3[triCount*3];
			Vector2[] uv0 = new Vector2[triCount*3];
			Vector2[] uv1 = new Vector2[triCount*3];
			int[] tris = new int[triCount*3];
			for (int tri = 0; tri < triCount; tri++) {
				int i = tri*3;
				int i1 = triOffset+tri;
				// Integer modulo and division turn the global index into column and row, scaled to
				// 0..1; with width 4, index 6 gives x0 = 0.5 and row 1; u and v remap to -1..1.
				float x0 = Mathf.Floor (i1 % totalWidth) / totalWidth;
				float y0 = Mathf.Floor (i1 / totalWidth) / totalHeight;
				float u = x0*2-1;
				float v = y0*2-1;
				
				// All three corners share one position, leaving uv0 as their only per-corner
				// difference.
				Vector3 vertex = new Vector3(u,v,1.0f);
				verts[i+0] = vertex;
				verts[i+1] = vertex;
				verts[i+2] = vertex;
				
				uv0[i+0] = new Vector2(0.0f,0.0f);
				uv0[i+1] = new Vector2(1.0f,0.0f);
				uv0[i+2] = new Vector2(0.0f,1.0f);

				// uv2 carries the cell's 0..1 grid coordinate to every corner.
				uv1[i+0] = new Vector2(x0,y0);
				uv1[i+1] = new Vector2(x0,y0);
				uv1[i+2] = new Vector2(x0,y0);

				tris[i+0] = i+0;
				tris[i+1] = i+1;
				tris[i+2] = i+2;
			}
			m.vertices = verts;
			m.triangles = tris;
			m.uv = uv0;
			m.uv2 = uv1;
			return m;
		}
	}
	
	[ExecuteInEditMode]
	[AddComponentMenu ("Image Effects/Displacement/Twirl")]
	public class Twirl : ImageEffectBase
	{
		public Vector2 radius = new Vector2(0.3F, 0.3F);
		public float angle = 50;

		public Vector2 center = new Vector2(0.5F, 0.5F);

		// Called by camera to apply image effect
		void OnRenderImage (RenderTexture source, RenderTexture destination)
		{
			ImageEffects.RenderDistortion(material, source, destination, angle, center, radius);
		}
	}
}
