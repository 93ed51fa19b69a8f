// Stand-in for Unity (not Unity itself): UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.UI and TextMeshPro (TMPro).
// Controls raise their events as Unity does; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();
        public void RemoveAllListeners() => calls.Clear();
        internal UnityEventBase Clone(Func<object, object> remap)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.calls = calls.Select(c => (Delegate)remap(c)).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData { }
    public class BaseEventData : AbstractEventData { public BaseEventData(EventSystem eventSystem) { } }
    public class PointerEventData : BaseEventData { public PointerEventData(EventSystem eventSystem) : base(eventSystem) { } }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IUpdateSelectedHandler { void OnUpdateSelected(BaseEventData eventData); }

    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        static EventSystem current_;
        GameObject selected;
        bool selecting;
        /// <summary>
        /// Created on first read here, so it is never null; in Unity, current stays null until an
        /// EventSystem is enabled in the scene.
        /// </summary>
        public static EventSystem current { get => current_ ??= new EventSystem(); set => current_ = value; }
        public GameObject currentSelectedGameObject => selected;
        public void SetSelectedGameObject(GameObject selected)
        {
            if (selecting) { Debug.Log("Attempting to select " + selected + "while already selecting an object."); return; }
            if (ReferenceEquals(selected, this.selected)) return;
            selecting = true;
            try
            {
                var old = this.selected;
                if (old) foreach (var s in old.GetComponents<UI.Selectable>()) s.OnDeselect();
                this.selected = selected;
                if (selected) foreach (var s in selected.GetComponents<UI.Selectable>()) s.OnSelect();
            }
            finally { selecting = false; }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour { public virtual Color color { get; set; } = Color.white; }
    public class MaskableGraphic : Graphic { }
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }
    public class RawImage : MaskableGraphic { }

    public class Selectable : UIBehaviour
    {
        Image targetImage;
        bool isInteractable = true;
        public bool interactable
        {
            get => isInteractable;
            set
            {
                isInteractable = value;
                if (!value && ReferenceEquals(EventSystem.current.currentSelectedGameObject, owner)) EventSystem.current.SetSelectedGameObject(null);
            }
        }
        public Image image { get => targetImage ? targetImage : GetComponent<Image>(); set => targetImage = value; }
        internal virtual void OnSelect() { }
        internal virtual void OnDeselect() { }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
        public void SetIsOnWithoutNotify(bool value) => on = value;
    }
}

namespace TMPro
{
    using UnityEngine.UI;

    public class TMP_Text : MaskableGraphic { public virtual string text { get; set; } = ""; }
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public class SelectionEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public SelectionEvent onSelect = new SelectionEvent(), onDeselect = new SelectionEvent();
        string m_Text = "";
        public string text
        {
            get => m_Text;
            set { value ??= ""; if (m_Text == value) return; m_Text = value; onValueChanged.Invoke(value); }
        }
        public void SetTextWithoutNotify(string value) => m_Text = value ?? "";
        public int characterLimit { get; set; }
        public bool isFocused { get; private set; }
        /// <summary>
        /// Focus is set at once here; Unity's ActivateInputField takes effect on the field's next
        /// update.
        /// </summary>
        public void ActivateInputField() { if (interactable && gameObject.activeInHierarchy) isFocused = true; }
        internal override void OnSelect() { onSelect.Invoke(m_Text); ActivateInputField(); }
        internal override void OnDeselect()
        {
            EndEdit();
            onDeselect.Invoke(m_Text);
        }
        internal void EndEdit() { if (isFocused) { isFocused = false; onEndEdit.Invoke(m_Text); } } // Return, or focus lost
    }

    public class TMP_Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
            public OptionData(string text) { this.text = text; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        int m_Value;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public int value
        {
            get => m_Value;
            set { if (value == m_Value || options.Count == 0) return; m_Value = Math.Clamp(value, 0, options.Count - 1); RefreshShownValue(); onValueChanged.Invoke(m_Value); }
        }
        public TMP_Text captionText;
        public void RefreshShownValue() { if (captionText) captionText.text = options.Count > 0 ? options[Math.Clamp(m_Value, 0, options.Count - 1)].text ?? "" : ""; }
        public void ClearOptions() { options.Clear(); m_Value = 0; RefreshShownValue(); }
    }
}
