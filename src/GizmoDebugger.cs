/*
 * Draws scene-view gizmos while Unity logging is enabled: a ray along the object's forward axis
 * and a wire sphere around its position, both sized by one radius.
 */
using UnityEngine;

namespace CommonFramework
{
	/// <summary>
	/// 씬 화면에 바라보는 방향과 구 범위를 기즈모로 표시
	/// </summary>
	public class GizmoDebugger : MonoBehaviour
	{
		[SerializeField]
		Color m_lookAtColor = Color.white;

		[SerializeField]
		Color m_sphereColor = Color.white;

		[SerializeField]
		float m_sphereRadius = 0.0f;

		void OnDrawGizmos()
		{
			if(Debug.logger.logEnabled)
			{
				Gizmos.color = m_lookAtColor;
				// The ray reaches the sphere's surface; at the default radius of 0 neither shape
				// has visible size.
				Gizmos.DrawRay(transform.position, transform.forward.normalized * m_sphereRadius);

				Gizmos.color = m_sphereColor;
				Gizmos.DrawWireSphere(transform.position, m_sphereRadius);
			}
		}
	}
}
