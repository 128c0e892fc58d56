/*
 * Empty component: it declares no fields or methods and adds no behavior.
 */
using UnityEngine;

public class TestMap : MonoBehaviour {
}
