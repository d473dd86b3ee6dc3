// Part of the stand-in for System.Data.OleDb over Npgsql (PostgreSQL): turns the T-SQL text that
// the code sends through OLE DB to SQL Server into PostgreSQL, as SQL Server would run it. Only
// the forms the code's SQL uses are handled; the T-SQL functions it calls (getdate, datepart,
// isnull) are functions of the database, in db/00_tsql.sql. No SQL parser: quoted strings and
// names are set aside first, so nothing inside them is touched.
//   exec Name a, b / execute Name a, b / Name a, b  ->  select * from name(a, b)
//   (CommandType.StoredProcedure: the text is the name, the parameters are the arguments)
//   ?                                            ->  @p1, @p2 ... (bound in order, as OLE DB does)
//   insert T values ...                          ->  insert into T values ...
//   delete T where ...                           ->  delete from T where ...
//   update T set ... from T where ...            ->  update T set ... where ...
//   select top n ...                             ->  select ... limit n
//   dbo.T                                        ->  public.T
//   datepart(dw, x)                              ->  datepart('dw', x)
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class OleDbSql
    {
        private const RegexOptions Op = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        // First words of the statements that are not a call of a procedure by its bare name.
        private static readonly HashSet<string> Sentencias = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "insert", "update", "delete", "with", "set", "begin", "commit", "rollback",
            "declare", "create", "drop", "alter", "truncate"
        };

        // rr_EsProcedimiento tells the caller that the text runs a procedure.
        internal static string Traduce(string ii_Texto, CommandType ii_Tipo, int ii_Parametros, out bool rr_EsProcedimiento)
        {
            // 1) Quoted strings and names are set aside as \u0001n\u0001.
            List<string> lCitas = new List<string>();
            string lSql = Regex.Replace(ii_Texto ?? "", @"'(?:[^']|'')*'|""(?:[^""]|"""")*""", m =>
            {
                lCitas.Add(m.Value);
                return "\u0001" + (lCitas.Count - 1) + "\u0001";
            });

            // 2) "?" markers, in order.
            int lN = 0;
            lSql = Regex.Replace(lSql, @"\?", m => "@p" + (++lN));

            lSql = Regex.Replace(lSql, @"\bdbo\.", "public.", Op);
            lSql = lSql.Trim().TrimEnd(';').Trim();

            // 3) A procedure: "exec Name args", or a bare "Name args".
            rr_EsProcedimiento = false;
            if (ii_Tipo == CommandType.StoredProcedure)
            {
                rr_EsProcedimiento = true;
                lSql = Llamada(lSql, string.Join(", ", Enumerable.Range(1, ii_Parametros).Select(i => "@p" + i)));
            }
            else
            {
                Match lProc = Regex.Match(lSql, "^(?:(exec|execute)\\s+)?([A-Za-z_][\\w.]*)(?:\\s+|(?=\u0001)|$)(.*)$", Op);
                if (lProc.Success && (lProc.Groups[1].Success || !Sentencias.Contains(lProc.Groups[2].Value)))
                {
                    rr_EsProcedimiento = true;
                    lSql = Llamada(lProc.Groups[2].Value, lProc.Groups[3].Value);
                }
                else
                {
                    lSql = Regex.Replace(lSql, @"^insert\s+(?!into\b)", "insert into ", Op);
                    lSql = Regex.Replace(lSql, @"^delete\s+(?!from\b)", "delete from ", Op);
                    lSql = Regex.Replace(lSql, @"^(update\s+([\w.]+)\s+set\s.*?)\s+from\s+\2(?=\s+where\b|$)", "$1", Op);
                    Match lTop = Regex.Match(lSql, @"^(select\s+(?:distinct\s+)?)top\s*\(?\s*(\d+)\s*\)?\s", Op);
                    if (lTop.Success)
                        lSql = lTop.Groups[1].Value + lSql.Substring(lTop.Length) + " limit " + lTop.Groups[2].Value;
                    lSql = Regex.Replace(lSql, @"\bdatepart\s*\(\s*(\w+)\s*,", "datepart('$1',", Op);
                }
            }

            // 4) The quoted strings and names go back.
            return Regex.Replace(lSql, "\u0001(\\d+)\u0001", m => lCitas[int.Parse(m.Groups[1].Value)]);
        }

        // "select * from name(args)"; the args may follow the name without a space ("EXEC I9002a'x',?").
        // A bare number among the arguments is quoted, so that, like a quoted string or a "?", it
        // takes the type of the function's parameter (SQL Server converts a procedure's arguments to
        // its parameters' types).
        private static string Llamada(string ii_Nombre, string ii_Argumentos)
        {
            string lArgs = string.Join(", ", (ii_Argumentos ?? "").Split(',')
                .Select(a => a.Trim())
                .Select(a => Regex.IsMatch(a, @"^[-+]?\d+(\.\d+)?$") ? "'" + a + "'" : a))
                .Trim();
            return "select * from " + ii_Nombre.ToLowerInvariant() + "(" + lArgs + ")";
        }
    }
}
