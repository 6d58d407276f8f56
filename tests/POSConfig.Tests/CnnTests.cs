using System.Data;
using Xunit;

namespace POSConfig.Tests
{
    public class CnnTests
    {
        public CnnTests() { Harness.Reset(); }

        [Fact]
        public void ConfigValuesAreReadAsTextBoolAndInt()
        {
            CNN.loadConfig();
            Assert.Equal("jalnotodb", CNN.config("DBname"));
            Assert.Equal("", CNN.config("NoSuchKey"));
            Assert.True(CNN.boolConfig("creditcardpayment"));
            Assert.False(CNN.boolConfig("SeparateNoForEachType"));
            Assert.Equal(-1, CNN.intConfig("OrderTypeForPrice3"));
            Assert.True(CNN.isHost);
        }

        [Fact]
        public void SaveConfigKeepsEveryRowAndTheEdit()
        {
            CNN.loadConfig();
            int rows = CNN.DTconfig.Rows.Count;
            CNN.DTconfig.Select("configkey = 'TextForTip'")[0]["configvalue"] = "Gratuity";
            CNN.SaveConfig();
            Assert.Equal(rows.ToString(), Harness.Lite("Config.db", "select count(*) from config"));
            Assert.Equal("Gratuity", Harness.Lite("Config.db", "select configvalue from config where configkey='TextForTip'"));
            Assert.Equal("jalnotodb", Harness.Lite("Config.db", "select configvalue from config where id=1"));

            CNN.SaveConfig("ThirdLanguageName", "Espa'nol");
            Assert.Equal("Espa'nol", CNN.config("ThirdLanguageName"));
        }

        [Fact]
        public void FuncLangFollowsTheLanguageAndSimplifiedSetting()
        {
            CNN.enLang = true;
            Assert.Equal("Close", CNN.funcLang("Close"));
            CNN.enLang = false;
            Assert.Equal("關閉", CNN.funcLang("Close"));
            Assert.Equal("Not in table", CNN.funcLang("Not in table"));
            CNN.SaveConfig("SampleChimeseTexT", "1");
            Assert.Equal("关闭", CNN.funcLang("Close"));
            CNN.SaveConfig("SampleChimeseTexT", "0");
        }

        [Fact]
        public void ChineseTurnsBothWays()
        {
            Assert.Equal("關閉總計", CNN.TurnTradCH("关闭总计"));
            Assert.Equal("关闭总计", CNN.TurnSampleCH("關閉總計"));
        }

        [Fact]
        public void SplitFromAndTodaysIdReadMariaDb()
        {
            CNN.loadConfig();
            Harness.Sql("insert into orders (OrderID, Orderdate, TodaysID) values (7, now(), 12); insert into splitinfor (orderID, newID) values (7, 8)");
            Assert.Equal("7", CNN.SplitFrom(8));
            Assert.Equal("", CNN.SplitFrom(9));
            Assert.Equal(12, CNN.getTodaysID(7));
            Assert.Equal(-1, CNN.getTodaysID(99));
        }
    }
}
