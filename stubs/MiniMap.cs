// Stand-in for the minimap kit: the map and its compass only hold what they follow.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class bl_MMCompass : MonoBehaviour
{
	public Transform Target;
}
