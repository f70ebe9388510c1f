// Stand-in for the rope package's LogicRopeWithCoil component, which BridgeAI only names as a type.
using UnityEngine;

public class LogicRopeWithCoil : MonoBehaviour { }
