/*
 * Holds three enums: dialog outcomes, activity result codes where OK is -1 and canceled is 0, and
 * months with JANUARY as 0.
 */
using UnityEngine;

public enum AndroidDialogResult {
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED,
    CLOSED
}


public enum AdroidActivityResultCodes {

    RESULT_OK = -1,
    RESULT_CANCELED = 0,
    RESULT_FIRST_USER = 1
} 


public enum AndroidMonth {
    JANUARY,
    FEBRUARY,
    MARCH, 
    APRIL,
    MAY,
    JUNE,
    JULY,
    AUGUST,
    SEPTEMBER,
    OCTOBER,
    NOVEMBER,
    DECEMBER 
}
