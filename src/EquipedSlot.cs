using System;

/// <summary>
/// Slots an item can occupy; EquipmentManager routes each item by this value, and MapItem has no
/// handler there.
/// </summary>
[Serializable]
public enum EquipedSlot
{
    RightArm,
    LeftArm,
    BothArm,
    Quiver,         //тултульчик
    Head,
    Head2,      //маска, капюшон
    Body,       //торс
    HightLeg,          //ноги верхние
    BottomLeg,      //ноги нижние
    MapItem         //карта
}
