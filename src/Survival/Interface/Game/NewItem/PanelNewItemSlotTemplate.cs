/*
 * A single notification line in PanelNewItem. Each Set method fills in the icon plus either a
 * count or a delete marker, then calls Show. Show slides the line toward END_POS and hides it when
 * the move ends. The start and end of Show keep the panel's showingItem counter in step, raising
 * it on start and lowering it on completion.
 */
using DG.Tweening;
using Survival.Interface.Game.Element;
using UnityEngine;

namespace Survival.Interface.Game.NewItem
{
    public class PanelNewItemSlotTemplate : SlotTemplate
    {
        private const float  DELAY_TIME = 0.2f;
        private const float ONE_POS_SPEED = 0.35f;
        public PanelNewItem panelNewItem;
        public GameObject imgDelete;
        private RectTransform _rect;
        public void SetUpdateCount(PlayerItemsTemplate item, int delta)
        {
            if (item == null || item.itemInfo == null)
                return;
            SetSprite(item.itemInfo.GetIcon());
            SetCount(delta);
            imgDelete.SetActive(false);
            Show();
        }

        public void SetDelete(PlayerItemsTemplate item)
        {
            if (item == null || item.itemInfo == null)
                return;
            SetSprite(item.itemInfo.GetIcon());
            SetCount(false);
            imgDelete.SetActive(true);
            Show();
        }

        public void SetCurrency(Currency currency, int delta)
        {
            SetSprite(MyLoad.GetIcon(currency));
            // The delta is negated before display, so a delta of 5 calls SetCount(-5).
            SetCount(-delta);
            imgDelete.SetActive(false);
            Show();
        }
        public override void Show()
        {
            panelNewItem.showingItem++;
            // Moving this line to the first sibling means GetChild(1) below refers to another
            // child, not to this line.
            transform.SetAsFirstSibling();
            gameObject.SetActive(true);
            // With more than two children, the line starts one CELL_HEIGHT below child 1.
            // Otherwise it starts at END_POS - CELL_HEIGHT * showingItem * 2, which has already
            // been incremented; for the first line that is -28 - 30*1*2 = -88.
            if(panelNewItem.transform.childCount > 2)
            {
                float posY= panelNewItem.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition.y;
                _rect.anchoredPosition = new Vector2(30f, posY -PanelNewItem.CELL_HEIGHT);
            }
            else
                _rect.anchoredPosition = new Vector2(30f, PanelNewItem.END_POS - PanelNewItem.CELL_HEIGHT * panelNewItem.showingItem * 2);
            Sequence showSeq = DOTween.Sequence();
            showSeq.AppendInterval(DELAY_TIME);
            // The move time grows with the sibling count as (childCount - 1) * 0.35 s, after a 0.2
            // s delay. For example, 4 children give 1.05 s. OnComplete is attached to the whole
            // sequence.
            showSeq.Append(_rect.DOAnchorPosY(PanelNewItem.END_POS, (transform.parent.childCount - 1) * ONE_POS_SPEED)).OnComplete(() =>
            {
                gameObject.SetActive(false);
                panelNewItem.showingItem--;
            });
        }

        void Awake()
        {
            // _rect is cached here, and Show needs it set before it positions the line.
            _rect = GetComponent<RectTransform>();
        }

        private void HideInvoke()
        {
        }

        public override void Hide()
        {
        }
    }
}
