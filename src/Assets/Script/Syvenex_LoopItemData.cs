using System;
using UnityEngine;

[Serializable]
public class Syvenex_LoopItemObject {
    public UIWidget widget;
    public int dataIndex = -1;
}

public class Syvenex_LoopItemData {
}
