/*
 * Holds inspector-assigned audio sources, which other scripts reach by finding the SoundManager
 * object and calling Play.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
	public AudioSource plThump1, plThump2, plKick1, plKick2, plColisionGround, plRoll, plHit,
			plWalk, plGold, plHp, plDiemDungChan, superman, plwin, enHit, endie, chongRoi, chongXien, zom1hit, zom2hit,
			zomAppear,hummer,danhTrum,amthanhNen1,amthanhNen2,amthanhNen3,chupAnh,goldEffect;

}
