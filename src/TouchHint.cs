/*
 * Tutorial step with only the inherited TutorialAction Begin, Finish and End.
 */
using UnityEngine;

public class TouchHint : TutorialAction
{
}
