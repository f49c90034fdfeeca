// Stand-in for SWS, the waypoint mover: the component that walks the passenger. Paths are not
// followed here; enabling it is all the game does.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour { }
}
