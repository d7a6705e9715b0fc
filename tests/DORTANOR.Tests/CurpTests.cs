using wpf_DORTANOR_escolar.App_Code.Business;
using Xunit;

namespace DORTANOR.Tests
{
    public class CurpTests
    {
        [Fact]
        public void ConstruyeCURP_DeUnNiñoComoRegistroNiño()
        {
            // José Luis García López, born 7 March 2015 in Jalisco: the name letters skip JOSE,
            // births from 2000 take 'A' before the check digit.
            string curp = new bsnNiño().construyeCURP("GARCIA", "LOPEZ", "JOSE LUIS", "15/03/07", "H", "JC");
            Assert.Equal("GALL150307HJCRPSA4", curp);
        }

        [Fact]
        public void ConstruyeCURP_SinApellidoMaterno()
        {
            // The screens pass "XX" for a missing maternal surname.
            string curp = new bsnNiño().construyeCURP("HERNANDEZ", "XX", "MARIA FERNANDA", "85/11/23", "M", "PL");
            Assert.Equal("HEXF851123MPLRXR06", curp);
        }
    }
}
