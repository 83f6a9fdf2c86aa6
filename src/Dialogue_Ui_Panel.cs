/*
 * An empty serializable struct that holds no data.
 */
using System;

namespace IxvaVo
{
    [Serializable]
    public struct Dialogue_Ui_Panel { }
}
