/*
 * Empty MonoBehaviour flagged ExecuteInEditMode; it carries no fields, state or logic.
 */
using UnityEngine;

[ExecuteInEditMode]
public class xARMProxy : MonoBehaviour

{

}
