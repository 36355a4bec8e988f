/*
 * Wraps the InputField on the same GameObject as a Strange view. Text is pushed in through the
 * write-only Nickname property, and when the user finishes editing, the field's current text is
 * raised through the OnInput event. The onEndEdit listener is attached in OnEnable and detached in
 * OnDisable, so a disabled view raises nothing and re-enabling it does not stack a second
 * listener.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Profile.Nicknames
{
    /// <summary>
    /// RequireComponent makes Unity add an InputField whenever this component is added, which the
    /// GetComponent lookup in NicknameInput relies on.
    /// </summary>
    [RequireComponent(typeof(InputField))]
    public class NicknameView : View
    {
        public event UnityAction<string> OnInput;
        
        // #################################################################################################
        // PROPERTIES ======================================================================================
        // #################################################################################################

        private InputField NicknameInput
        {
            get
            {
                // Looked up on first use rather than in Awake and cached in the field, so the
                // setter and OnEnable work whichever of them runs first.
                if (nicknameInput == null)
                {
                    nicknameInput = GetComponent<InputField>();
                }
                return nicknameInput;
            }
        }

        // #################################################################################################
        // FIELDS ==========================================================================================
        // #################################################################################################

        private InputField nicknameInput;
        
        // #################################################################################################
        // PUBLIC METHODS ==================================================================================
        // #################################################################################################

        public string Nickname
        {
            // There is no getter; edits made by the user leave the view only through OnInput.
            set { NicknameInput.text = value; }
        }

        // #################################################################################################
        // LIFECYCLE METHODS ===============================================================================
        // #################################################################################################

        private void OnEnable()
        {
            NicknameInput.onEndEdit.AddListener(OnEndEdit);
        }

        private void OnDisable()
        {
            NicknameInput.onEndEdit.RemoveListener(OnEndEdit);
        }

        // #################################################################################################
        // PRIVATE METHODS =================================================================================
        // #################################################################################################

        private void OnEndEdit(string value)
        {
            // Forwards the field's text to OnInput subscribers through the Dispatch extension from
            // CalsaLio.Utils.Extensions.
            OnInput.Dispatch(NicknameInput.text);
        }
    }
}
