using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class dbManager : MonoBehaviour {
    public SimpleSQL.SimpleSQLManager db;
    // Use this for initialization
    void Start () {
        List<ltl> rows = db.Query<ltl>("select * from main_character;");
        foreach (ltl row in rows) {
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
