/*
 * Pairs a UI widget with a data index that defaults to -1.
 */
using System;
using UnityEngine;

[Serializable]
public class LoopItemObject {
    public UIWidget widget;
    public int dataIndex = -1;
}

public class LoopItemData {
}
