/*
 * Lists two capture kinds, thumbnail or full-size photo, numbered 0 and 1.
 */
using UnityEngine;

public enum AN_CameraCaptureType {
    Thumbnail = 0,
    FullSizePhoto = 1,
}
