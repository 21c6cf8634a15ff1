/*
 * Destroys its own object, counting each removal, whenever STATIC_ATTR.spwnr is set and its trans
 * is some other transform.
 */
using UnityEngine;

public class antidoublespawnbug : MonoBehaviour {

    private Transform trans_self;

    public static int bug_catcher_counter = 0;

    void Start() {
        trans_self = transform;
    }

    void Update() {
        if (STATIC_ATTR.spwnr != null && STATIC_ATTR.spwnr.trans != trans_self) {
            bug_catcher_counter++;
            Destroy(gameObject);
        }
    }
}
