/*
 * Plain data holders with public fields and defaults: a time split into hour, minute and second, a
 * record of database settings (strings, timeouts and query keywords), and a numbered week with
 * start and end dates; none of them holds logic.
 */
using Newtonsoft.Json;
using System;
using System.Web;
using System.Web.Services;
using System.Security.Cryptography;

public class ty_EHora_L
{
	public int Hora = 0;
	public int Min = 0;
	public int Seg = 0;
	public ty_EHora_L()
	{
	}
}

public class Sdb_disponible_C
{
    public string compania = "";
    public string descripcion = "";
    public string s_server = "";
    public string s_db_name = "";
    public string s_fecha_graba = "m";
    public string s_fecha_lee = "m";
    public string s_TipoConnection = "O";
    public long IConnectionTimeout = 15;
    public long IDBCommandTimeout = 30;
    public long ICmdCommandTimeout = 30;
    public string TipoQuery = "O";
    public string UProcAlmacenados = "";
    public string SInsert = "insert";
    public string SDuplicate = "duplicate";
    public string Stransaction = "Transaction";
    public string SDeadLocked = "DeadLock";
    public int TimpoMaxAnularRecarga = 600;
    public Sdb_disponible_C() {  }
}

public class E_Semana
{
    public int Num = 0;
    /// <summary>
    /// Both dates default to 1 January 1900, not DateTime.MinValue, so a check for an unset week
    /// must compare against that date.
    /// </summary>
    public DateTime Fecha_Ini = new DateTime(1900, 1, 1);
    public DateTime Fecha_Fin = new DateTime(1900, 1, 1);
    public E_Semana() { }
}
