/*
 * Adds nothing to the float-menu base.
 */
using UnityEngine;

public class UI_RuleMenu : UI_FloatMenu {


}
