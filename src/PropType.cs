/*
 * Five prop kinds; ShopManager casts prop indexes 0 to 4 to these.
 */
using UnityEngine;

public enum PropType {
	油箱 = 0,
	车轮,
	推进器,
	引擎,
	枪,
}
