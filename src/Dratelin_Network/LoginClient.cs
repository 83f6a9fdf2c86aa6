using UnityEngine;

namespace Dratelin_Network
{
    /// <summary>
    /// Holds the signed-in user as a finished sign-in leaves it; the sign-in service is not part of
    /// this project. An empty CurrentUser_UniqueID means nobody is signed in.
    /// </summary>
    public class LoginClient : MonoBehaviour
    {
        #region [---REF---]
        public static LoginClient _Script;
        public string CurrentUser_UniqueID = string.Empty;
        public string CurrentUser_NAME = string.Empty;
        public Entity _Entity;
        #endregion

        #region [---MONOVII---]
        void OnEnable()
        {
            _Script = this;
        }
        #endregion
    }
}
