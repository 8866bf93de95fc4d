/*
 * Lists the ingredients of the selected recipe and runs the crafting controls. A multiplier sets
 * how many times the recipe is crafted, and each ingredient row shows held versus needed counts at
 * that multiplier. The craft and multiplier buttons are enabled from CheckCraft. Ingredient rows
 * are cloned from a template on demand and kept in a pool, so a recipe with fewer ingredients only
 * hides the extra rows. During the rope and bonfire tutorial steps, rebuilding the list also
 * shakes short ingredients or loops the craft button animation once the recipe is affordable. The
 * animation coroutine's handle is kept so a new run can replace the old one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Survival.Interface.Game.Tutorial;

namespace Survival.Interface.Game.Craft
{
    public class PanelCraftIngredients : MonoBehaviour
        {
            public PanelCraft craft;
            public Text textMultiplyCount;

            public Button btnCraft;
            public Button btnMultiplyAdd;
            public Button btnMultiplyDec;
            public Button btnMultiplyMax;

            /// <summary>
            /// Pool of row instances; the index matches the ingredient index, and the pool only
            /// grows.
            /// </summary>
            private List<PanelCraftIngredientTemplate> childObject = new List<PanelCraftIngredientTemplate>();
            /// <summary>
            /// Height of one row; the content area is sized to the row count times this value.
            /// </summary>
            private const float TemplateHight = 55f;

            public RectTransform panelContentRectTransform;
            public RectTransform panelTemplateRectTransform;
            public Sprite[] CraftButtonAnimationtSprites;
            public Image CraftImage;

            private RecipeTemplate selectRecipe;
            /// <summary>
            /// Number of crafts in one press; it never drops below 1.
            /// </summary>
            private short multiply = 1;
            private Animator _btnCraftAnimator;
            private Coroutine _lastRoutine;
            /// <summary>
            /// Keeps CraftAnimation looping while true; only StopCraftAnimation clears it.
            /// </summary>
            private bool _infinite = false;

            public void OnDisable ()
            {
                // Hides every pooled row, which also clears each row's icon sprite while the panel
                // is off.
                for (byte i = 0; i < childObject.Count; i++)
                {
                    GetChild (i).Hide ();
                }
            }

            public void SetTemplate (RecipeTemplate recipe)
            {
                selectRecipe = recipe;
                // Each new selection, including null, starts back at one craft.
                multiply = 1;
                _btnCraftAnimator = btnCraft.GetComponent<Animator> ();

                SetChild ();
            }


            private void SetChild ()
            {
                // A null recipe gives zero rows, which hides all rows and disables crafting.
                // Example: 3 ingredients set the content height to 3 × 55 = 165.
                byte length = selectRecipe != null ? (byte)selectRecipe.ingredient.Length : (byte)0;
                panelContentRectTransform.sizeDelta = new Vector2 (panelContentRectTransform.sizeDelta.x, TemplateHight * length);

                for (byte i = 0; i < length; i++)
                {
                    // GetChild grows the pool first, so childObject[i] below exists.
                    GetChild (i).SetIngredient (selectRecipe.ingredient [i], multiply);

                    if (MyPlayer.instance.tutorial.RopeQuestTutorialStep == RopeQuestTutorialStep.Progress)
                    {
                        if (selectRecipe.recipe_name == "Rope" && selectRecipe.ingredient[i].item_name == "Leaf")
                        {
                            int itemCount = MyPlayer.instance.items.GetItemCountByTemplateId(selectRecipe.ingredient[i].item_name);
                            // The shake marks the short Leaf row. Once enough is held and the
                            // whole recipe is affordable, the craft button loops its animation
                            // until something stops it.
                            if (itemCount < selectRecipe.ingredient[i].item_count)
                            {
                                SceneTutorial.instance.tutorialController.ResetStepValues();
                                SceneTutorial.instance.tutorialController.ShakeEffect(childObject[i].imgIcon.transform, false, true);
                                StopCraftAnimation();
                            }
                            else 
                            {
                                bool enoughIngridients = MyPlayer.instance.items.CheckCraft(selectRecipe, multiply);
                                if (enoughIngridients)
                                {
                                    StopCraftAnimation();
                                    _lastRoutine = StartCoroutine(SceneOption.instance.panelCraft.craftIngredients.CraftAnimation(1, inf:true));
                                }
                            }
                        }
                        else
                        {
                            SceneOption.instance.panelCraft.craftIngredients.StopCraftAnimation();
                        }
                    }

                    // The bonfire tutorial follows the same pattern for the Bonfire recipe,
                    // checking every ingredient.
                    if (MyPlayer.instance.tutorial.BonfireQuestTutorialStep == BonfireQuestTutorialStep.Sequence01)
                    {
                        if (selectRecipe.recipe_name == "Bonfire")
                        {
                            int itemCount = MyPlayer.instance.items.GetItemCountByTemplateId(selectRecipe.ingredient[i].item_name);
                            if (itemCount < selectRecipe.ingredient[i].item_count)
                            {
                                // RemoveGlowEffect clears the existing highlight before the short
                                // ingredient is shaken.
                                SceneTutorial.instance.tutorialController.RemoveGlowEffect();
                                SceneTutorial.instance.tutorialController.ShakeEffect(childObject[i].imgIcon.transform, false, true);
                                StopCraftAnimation();
                            }
                            else
                            {
                                bool enoughIngridients = MyPlayer.instance.items.CheckCraft(selectRecipe, multiply);
                                if (enoughIngridients)
                                {
                                    StopCraftAnimation();
                                    _lastRoutine = StartCoroutine(SceneOption.instance.panelCraft.craftIngredients.CraftAnimation(1, inf: true));
                                }
                            }
                        }
                        else
                        {
                            SceneOption.instance.panelCraft.craftIngredients.StopCraftAnimation();
                        }
                    }
                }

                // Rows past the current ingredient count are hidden, not destroyed, so later
                // recipes can reuse them.
                for (byte i = length; i < childObject.Count; i++)
                {
                    GetChild (i).Hide ();
                }



                UpdateValue ();
            }

            public void UpdateMultiply ()
            {
                // Rebuilds each row's count for the new multiplier, without the tutorial checks
                // that SetChild runs.
                byte length = selectRecipe != null ? (byte)selectRecipe.ingredient.Length : (byte)0;
                for (byte i = 0; i < length; i++)
                {
                    GetChild (i).SetIngredient (selectRecipe.ingredient [i], multiply);
                }

                UpdateValue ();
            }

            /// <summary>
            /// can enables crafting at the current multiplier; canNext checks one more, so add and max
            /// unlock only when multiply + 1 is affordable.
            /// </summary>
            private void UpdateValue ()
            {
                bool can = MyPlayer.instance.items.CheckCraft (selectRecipe, multiply);
                bool canNext = MyPlayer.instance.items.CheckCraft (selectRecipe, multiply + 1);

                // Shows the product count times the multiplier, e.g. 2 per craft at multiply 4
                // shows 8, or "0" when no recipe is selected.
                textMultiplyCount.text = (selectRecipe != null) ? (selectRecipe.product_item_count * multiply).ToString () : "0";
                btnCraft.interactable = can;
                btnMultiplyDec.interactable = multiply > 1;
                btnMultiplyAdd.interactable = canNext;
                btnMultiplyMax.interactable = canNext;
            }

            private PanelCraftIngredientTemplate GetChild (byte i)
            {
                // Clones the template row until index i exists and parents it to the content area.
                // Its scale is reset to one because SetParent keeps world scale by default.
                while (i >= childObject.Count)
                {
                    GameObject clone = Instantiate (panelTemplateRectTransform.gameObject);
                    RectTransform cloneRectTransform = clone.GetComponent<RectTransform> ();
                    clone.SetActive (true);
                    clone.name = "Item_" + i;
                    cloneRectTransform.SetParent (panelContentRectTransform);
                    clone.transform.localScale = Vector3.one;

                    childObject.Add (clone.GetComponent<PanelCraftIngredientTemplate> ());
                }

                return childObject [i];
            }

            public void BtnMultiplyAdd ()
            {
                // There is no bound here; the add button is enabled only when one more craft is
                // affordable.
                multiply++;
                UpdateMultiply ();
            }

            public void BtnMultiplyDec ()
            {
                if (multiply > 1)
                {
                    multiply--;
                }
                UpdateMultiply ();
            }

            public void BtnMultiplyMax ()
            {
                multiply = 1;
                // Counts up until a craft count fails CheckCraft, then steps back one. With stock
                // for exactly 3 crafts, 4 fails and multiply ends at 3.
                while (MyPlayer.instance.items.CheckCraft (selectRecipe, multiply))
                {
                    multiply++;
                }

                if (multiply > 2)
                {
                    multiply--;
                }

                UpdateMultiply ();
            }

            public void BtnCraft ()
            {
                // Crafting is refused with a system message while the character is in or on water.
                if (UserControlPerson.instance.m_Character.inWater || UserControlPerson.instance.m_Character.onWater)
                {
                	WorldEvents.SystemMsg (Localization.GetText ("#CannotDoItHere"));
                }
                else {
                    PlayerSound.CraftItem ();

                    StopCraftAnimation();
                    // Restarts the button animation for four passes, then crafts. The page refresh
                    // that follows recounts the rows and recomputes the buttons through
                    // UpdateMultiply.
                    _lastRoutine = StartCoroutine(CraftAnimation(4));
                    MyPlayer.instance.CraftItem (selectRecipe, multiply);
                    craft.UpdatePage ();
                }
            }

            public IEnumerator CraftAnimation(int iterations, bool inf = false)
            {
                 int animationCount = iterations;
                _infinite = inf;
                // Each pass shows every sprite 0.02 s apart in real time, so the animation runs
                // even when time scale is zero. With inf it keeps looping until _infinite is
                // cleared. When the last pass finishes, the first sprite is restored.
                while (animationCount > 0 || _infinite)
                {
                    for (int i = 0; i < CraftButtonAnimationtSprites.Length; i++)
                    {
                        CraftImage.sprite = CraftButtonAnimationtSprites[i];
                        yield return new WaitForSecondsRealtime(0.02f);
                    }
                    animationCount--;
                }
                CraftImage.sprite = CraftButtonAnimationtSprites[0];
            }

            public void StopCraftAnimation()    
            {
                // Clearing _infinite also ends a looping routine at its next pass check.
                _infinite = false;
                if(_lastRoutine != null)
                    StopCoroutine(_lastRoutine);
            }
    }
}
