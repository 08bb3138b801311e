using UnityEngine;

/// <summary>
/// Shop entry sources; None is zero, then main, garage and result.
/// </summary>
public enum ShopBackType {
    None = 0,
    MainToShop,
    GarageToShop,
    ResultToShop
}
