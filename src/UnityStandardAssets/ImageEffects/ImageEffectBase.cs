using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	/// <summary>
	/// The base of the image effects: the shader set in the Inspector and the material made from it.
	/// </summary>
	public class ImageEffectBase : MonoBehaviour
	{
		public Shader shader;
		private Material m_Material;

		protected Material material
		{
			get
			{
				if (m_Material == null)
					m_Material = new Material (shader);
				return m_Material;
			}
		}
	}
}
