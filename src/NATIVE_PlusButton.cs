/*
 * Numbers annotation styles and sizes for a plus button, each starting at 0.
 */
using UnityEngine;

public enum AN_PlusBtnAnnotation {
    ANNOTATION_NONE = 0,
    ANNOTATION_BUBBLE = 1,
    ANNOTATION_INLINE = 2,
}

public enum AN_PlusBtnSize {
    SIZE_SMALL = 0,
    SIZE_MEDIUM = 1,
    SIZE_TALL = 2,
    SIZE_STANDARD = 3,
}
