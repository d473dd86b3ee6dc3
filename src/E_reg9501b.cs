/*
 * Pairs a string identifier with an integer counter that starts at zero.
 */
namespace TELVADEX
{
    public class E_reg9501b
    {

        public string teminal_id = "";
        public int stan_cont = 0;
    }
}
