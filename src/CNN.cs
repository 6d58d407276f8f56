/*
 * Static, process-wide helpers and shared state for a point-of-sale configuration tool. Settings,
 * UI text, printers, special methods and order types live in DataTables that are loaded from a
 * local SQLite config file, either lazily or by explicit load calls, and are written back by
 * deleting the stored rows and refilling them from the in-memory table. loadConfig must run before
 * the MySQL helpers, because it sets ServerName from the DBdir key and decides isHost. Table
 * copies run in both directions, SQLite to MySQL and MySQL to SQLite, through DbClass. Each copy
 * builds its own DbClass and closes the connection before returning. Other helpers convert Chinese
 * characters, expand menu abbreviations, run cmd.exe commands, write files and logs, read
 * registry, OS and network data, and lay out buttons.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using POSLink;
using System.Drawing;
using MySql.Data.MySqlClient;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Diagnostics;

namespace POSConfig
{
    class CNN
    {
        /// <summary>
        /// Two position-matched character tables: the character at index i of strChSimp pairs with
        /// the character at index i of strChTrad. Translate indexes the replacement table with the
        /// position found in the search table, so both strings must keep the same length and order
        /// whenever either is edited.
        /// </summary>
        private const string strChSimp="皑蔼碍爱翱袄奥坝罢摆败颁办绊帮绑镑谤剥饱宝报鲍辈贝钡狈备惫绷笔毕毙闭边编贬变辩辫鳖瘪濒滨宾摈饼拨钵铂驳卜补参蚕残惭惨灿苍舱仓沧厕侧册测层诧搀掺蝉馋谗缠铲产阐颤场尝长偿肠厂畅钞车彻尘陈衬撑称惩诚骋痴迟驰耻齿炽冲虫宠畴踌筹绸丑橱厨锄雏础储触处传疮闯创锤纯绰辞词赐聪葱囱从丛凑窜错达带贷担单郸掸胆惮诞弹当挡党荡档捣岛祷导盗灯邓敌涤递缔点垫电淀钓调迭谍叠钉顶锭订东动栋冻斗犊独读赌镀锻断缎兑队对吨顿钝夺鹅额讹恶饿儿尔饵贰发罚阀珐矾钒烦范贩饭访纺飞废费纷坟奋愤粪丰枫锋风疯冯缝讽凤肤辐抚辅赋复负讣妇缚该钙盖干赶秆赣冈刚钢纲岗皋镐搁鸽阁铬个给龚宫巩贡钩沟构购够蛊顾剐关观馆惯贯广规硅归龟闺轨诡柜贵刽辊滚锅国过骇韩汉阂鹤贺横轰鸿红后壶护沪户哗华画划话怀坏欢环还缓换唤痪焕涣黄谎挥辉毁贿秽会烩汇讳诲绘荤浑伙获货祸击机积饥讥鸡绩缉极辑级挤几蓟剂济计记际继纪夹荚颊贾钾价驾歼监坚笺间艰缄茧检碱硷拣捡简俭减荐槛鉴践贱见键舰剑饯渐溅涧浆蒋桨奖讲酱胶浇骄娇搅铰矫侥脚饺缴绞轿较秸阶节茎惊经颈静镜径痉竞净纠厩旧驹举据锯惧剧鹃绢杰洁结诫届紧锦仅谨进晋烬尽劲荆觉决诀绝钧军骏开凯颗壳课垦恳抠库裤夸块侩宽矿旷况亏岿窥馈溃扩阔蜡腊莱来赖蓝栏拦篮阑兰澜谰揽览懒缆烂滥捞劳涝乐镭垒类泪篱离里鲤礼丽厉励砾历沥隶俩联莲连镰怜涟帘敛脸链恋炼练粮凉两辆谅疗辽镣猎临邻鳞凛赁龄铃凌灵岭领馏刘龙聋咙笼垄拢陇楼娄搂篓芦卢颅庐炉掳卤虏鲁赂禄录陆驴吕铝侣屡缕虑滤绿峦挛孪滦乱抡轮伦仑沦纶论萝罗逻锣箩骡骆络妈玛码蚂马骂吗买麦卖迈脉瞒馒蛮满谩猫锚铆贸么霉没镁门闷们锰梦谜弥觅绵缅庙灭悯闽鸣铭谬谋亩钠纳难挠脑恼闹馁腻撵捻酿鸟聂啮镊镍柠狞宁拧泞钮纽脓浓农疟诺欧鸥殴呕沤盘庞国爱赔喷鹏骗飘频贫苹凭评泼颇扑铺朴谱脐齐骑岂启气弃讫牵扦钎铅迁签谦钱钳潜浅谴堑枪呛墙蔷强抢锹桥乔侨翘窍窃钦亲轻氢倾顷请庆琼穷趋区躯驱龋颧权劝却鹊让饶扰绕热韧认纫荣绒软锐闰润洒萨鳃赛伞丧骚扫涩杀纱筛晒闪陕赡缮伤赏烧绍赊摄慑设绅审婶肾渗声绳胜圣师狮湿诗尸时蚀实识驶势释饰视试寿兽枢输书赎属术树竖数帅双谁税顺说硕烁丝饲耸怂颂讼诵擞苏诉肃虽绥岁孙损笋缩琐锁獭挞抬摊贪瘫滩坛谭谈叹汤烫涛绦腾誊锑题体屉条贴铁厅听烃铜统头图涂团颓蜕脱鸵驮驼椭洼袜弯湾顽万网韦违围为潍维苇伟伪纬谓卫温闻纹稳问瓮挝蜗涡窝呜钨乌诬无芜吴坞雾务误锡牺袭习铣戏细虾辖峡侠狭厦锨鲜纤咸贤衔闲显险现献县馅羡宪线厢镶乡详响项萧销晓啸蝎协挟携胁谐写泻谢锌衅兴汹锈绣虚嘘须许绪续轩悬选癣绚学勋询寻驯训讯逊压鸦鸭哑亚讶阉烟盐严颜阎艳厌砚彦谚验鸯杨扬疡阳痒养样瑶摇尧遥窑谣药爷页业叶医铱颐遗仪彝蚁艺亿忆义诣议谊译异绎荫阴银饮樱婴鹰应缨莹萤营荧蝇颖哟拥佣痈踊咏涌优忧邮铀犹游诱舆鱼渔娱与屿语吁御狱誉预驭鸳渊辕园员圆缘远愿约跃钥岳粤悦阅云郧匀陨运蕴酝晕韵杂灾载攒暂赞赃脏凿枣灶责择则泽贼赠扎札轧铡闸诈斋债毡盏斩辗崭栈战绽张涨帐账胀赵蛰辙锗这贞针侦诊镇阵挣睁狰帧郑证织职执纸挚掷帜质钟终种肿众诌轴皱昼骤猪诸诛烛瞩嘱贮铸筑驻专砖转赚桩庄装妆壮状锥赘坠缀谆浊兹资渍踪综总纵邹诅组钻致钟么为只凶准启板里雳余链泄";
        private const string strChTrad="皚藹礙愛翺襖奧壩罷擺敗頒辦絆幫綁鎊謗剝飽寶報鮑輩貝鋇狽備憊繃筆畢斃閉邊編貶變辯辮鼈癟瀕濱賓擯餅撥缽鉑駁蔔補參蠶殘慚慘燦蒼艙倉滄廁側冊測層詫攙摻蟬饞讒纏鏟産闡顫場嘗長償腸廠暢鈔車徹塵陳襯撐稱懲誠騁癡遲馳恥齒熾沖蟲寵疇躊籌綢醜櫥廚鋤雛礎儲觸處傳瘡闖創錘純綽辭詞賜聰蔥囪從叢湊竄錯達帶貸擔單鄲撣膽憚誕彈當擋黨蕩檔搗島禱導盜燈鄧敵滌遞締點墊電澱釣調叠諜疊釘頂錠訂東動棟凍鬥犢獨讀賭鍍鍛斷緞兌隊對噸頓鈍奪鵝額訛惡餓兒爾餌貳發罰閥琺礬釩煩範販飯訪紡飛廢費紛墳奮憤糞豐楓鋒風瘋馮縫諷鳳膚輻撫輔賦複負訃婦縛該鈣蓋幹趕稈贛岡剛鋼綱崗臯鎬擱鴿閣鉻個給龔宮鞏貢鈎溝構購夠蠱顧剮關觀館慣貫廣規矽歸龜閨軌詭櫃貴劊輥滾鍋國過駭韓漢閡鶴賀橫轟鴻紅後壺護滬戶嘩華畫劃話懷壞歡環還緩換喚瘓煥渙黃謊揮輝毀賄穢會燴彙諱誨繪葷渾夥獲貨禍擊機積饑譏雞績緝極輯級擠幾薊劑濟計記際繼紀夾莢頰賈鉀價駕殲監堅箋間艱緘繭檢堿鹼揀撿簡儉減薦檻鑒踐賤見鍵艦劍餞漸濺澗漿蔣槳獎講醬膠澆驕嬌攪鉸矯僥腳餃繳絞轎較稭階節莖驚經頸靜鏡徑痙競淨糾廄舊駒舉據鋸懼劇鵑絹傑潔結誡屆緊錦僅謹進晉燼盡勁荊覺決訣絕鈞軍駿開凱顆殼課墾懇摳庫褲誇塊儈寬礦曠況虧巋窺饋潰擴闊蠟臘萊來賴藍欄攔籃闌蘭瀾讕攬覽懶纜爛濫撈勞澇樂鐳壘類淚籬離裏鯉禮麗厲勵礫曆瀝隸倆聯蓮連鐮憐漣簾斂臉鏈戀煉練糧涼兩輛諒療遼鐐獵臨鄰鱗凜賃齡鈴淩靈嶺領餾劉龍聾嚨籠壟攏隴樓婁摟簍蘆盧顱廬爐擄鹵虜魯賂祿錄陸驢呂鋁侶屢縷慮濾綠巒攣孿灤亂掄輪倫侖淪綸論蘿羅邏鑼籮騾駱絡媽瑪碼螞馬罵嗎買麥賣邁脈瞞饅蠻滿謾貓錨鉚貿麽黴沒鎂門悶們錳夢謎彌覓綿緬廟滅憫閩鳴銘謬謀畝鈉納難撓腦惱鬧餒膩攆撚釀鳥聶齧鑷鎳檸獰甯擰濘鈕紐膿濃農瘧諾歐鷗毆嘔漚盤龐國愛賠噴鵬騙飄頻貧蘋憑評潑頗撲鋪樸譜臍齊騎豈啓氣棄訖牽扡釺鉛遷簽謙錢鉗潛淺譴塹槍嗆牆薔強搶鍬橋喬僑翹竅竊欽親輕氫傾頃請慶瓊窮趨區軀驅齲顴權勸卻鵲讓饒擾繞熱韌認紉榮絨軟銳閏潤灑薩鰓賽傘喪騷掃澀殺紗篩曬閃陝贍繕傷賞燒紹賒攝懾設紳審嬸腎滲聲繩勝聖師獅濕詩屍時蝕實識駛勢釋飾視試壽獸樞輸書贖屬術樹豎數帥雙誰稅順說碩爍絲飼聳慫頌訟誦擻蘇訴肅雖綏歲孫損筍縮瑣鎖獺撻擡攤貪癱灘壇譚談歎湯燙濤縧騰謄銻題體屜條貼鐵廳聽烴銅統頭圖塗團頹蛻脫鴕馱駝橢窪襪彎灣頑萬網韋違圍爲濰維葦偉僞緯謂衛溫聞紋穩問甕撾蝸渦窩嗚鎢烏誣無蕪吳塢霧務誤錫犧襲習銑戲細蝦轄峽俠狹廈鍁鮮纖鹹賢銜閑顯險現獻縣餡羨憲線廂鑲鄉詳響項蕭銷曉嘯蠍協挾攜脅諧寫瀉謝鋅釁興洶鏽繡虛噓須許緒續軒懸選癬絢學勳詢尋馴訓訊遜壓鴉鴨啞亞訝閹煙鹽嚴顔閻豔厭硯彥諺驗鴦楊揚瘍陽癢養樣瑤搖堯遙窯謠藥爺頁業葉醫銥頤遺儀彜蟻藝億憶義詣議誼譯異繹蔭陰銀飲櫻嬰鷹應纓瑩螢營熒蠅穎喲擁傭癰踴詠湧優憂郵鈾猶遊誘輿魚漁娛與嶼語籲禦獄譽預馭鴛淵轅園員圓緣遠願約躍鑰嶽粵悅閱雲鄖勻隕運蘊醞暈韻雜災載攢暫贊贓髒鑿棗竈責擇則澤賊贈紮劄軋鍘閘詐齋債氈盞斬輾嶄棧戰綻張漲帳賬脹趙蟄轍鍺這貞針偵診鎮陣掙睜猙幀鄭證織職執紙摯擲幟質鍾終種腫衆謅軸皺晝驟豬諸誅燭矚囑貯鑄築駐專磚轉賺樁莊裝妝壯狀錐贅墜綴諄濁茲資漬蹤綜總縱鄒詛組鑽緻鐘麼為隻兇準啟闆裡靂餘鍊洩";
        public static int itotal = 0;
        public static int ctotal = 0;

        public static int ECRstatus = 9;
        /// <summary>
        /// Transaction type names held by position, 26 entries, with "UNKNOWN" at index 0.
        /// </summary>
        public static String[] TransType = new string[] { "UNKNOWN",  "PreAuth",
        "Sale",
        "Return",
        "VOID",
        "POSAUTH",
        "FORCEAUTH",
        "PreAuthCapture", "REPEATSALE", "CAPTUREALL", "ADJUST", "INQUIRY", "ACTIVATE", "DEACTIVATE", "RELOAD", "VOID SALE" , "VOID RETURN" ,	"VOID AUTH" ,	"VOID POSTAUTH" ,	"VOID FORCEAUTH" ,
		"VOID WITHDRAWAL" ,	"REVERSAL" ,	"WITHDRAWAL" ,	"ISSUE" ,	"CASHOUT" ,	"REPLACE"};

        /// <summary>
        /// Ten card names held by position; "OTHER" sits at both index 0 and index 9.
        /// </summary>
        public static String[] CardTypeNFC = new string[] { "OTHER", "VISA", "MASTERCARD", "AMEX", "DISCOVER", "DINNERCLUB", "ENROUTE", "JCB", "REVOLUTIONCARD","OTHER" };

        public static String[] EDCTypeDef = new String[] { "ALL", "CREDIT", "DEBIT", "EBT" };

        public static int NFCTransOK = 0;   //交易成功



        public static String ECRIP = "";
        public static string ECRSN = "";

        /// <summary>
        /// File names handed to DbClass. DBConfig holds the config, languages, printers,
        /// printerprev, SpecialMethod and ordertype tables. DBLite is the local file that
        /// getClientTable reads from and SqliteSaveDb overwrites.
        /// </summary>
        public static string DBLite = "Jalnotote.db";
        public static string DBConfig = "Config.db";
        public static DataTable DTconfig = new DataTable();
        public static DataTable DtLang = new DataTable();

        public static DataTable printertb = new DataTable();
        /// <summary>
        /// MySQL connection settings. loadConfig overwrites ServerName from the DBdir key.
        /// MySqlSaveDb and ExecSqlComm pass UserName, while getHostTable, SplitFrom and getTodaysID
        /// pass a literal user name instead.
        /// </summary>
        public static string DBname = "jalnotodb";
        public static string ServerName = "localhost";
        public static string ServerCode = "utf8";
        public static string UserName = "jalnoto";
        public static string UserPass = "DB_PASSWORD_PLACEHOLDER";
        public static string DBLog = "Jalnotolog";
        public static DataTable spMethodTB = new DataTable();
        public static DataTable Printpre = new DataTable();
        /// <summary>
        /// Language switches read by funcLang: Lang3 selects the three-language branch, enLang
        /// selects English text, and LangStatus 3 selects EnTxt inside the three-language branch.
        /// </summary>
        public static bool enLang = false;
        public static bool Lang3 = false;
        public static int  LangStatus = 0;

	    public static int WinFormWidth=800;
        public static int WinFormHeight=600;

        public static DataTable OrderTypeTB = new DataTable();
        /// <summary>
        /// Eight parallel slots per language, with an empty last slot. loadOrderTypeTB overwrites
        /// them row by row; slots beyond the row count keep these defaults.
        /// </summary>
        public static string[] OrdertypesCn = new string[] {"外送","堂吃","外等","來取","自助","外賣","汽車外賣",""};
        public static string[] OrdertypesEn = new string[] { "Delivery", "Dine In", "Wait", "PickUp", "Buffet", "To Go", "Drive Thou", "" };


        /// <summary>
        /// For each position i, the character at i is looked up in cstrFind. If it is found at p,
        /// every occurrence of that character in the whole string is replaced by cstrReplace[p].
        /// The loop reads the string as already changed, so later positions see converted
        /// characters. Each step swaps one UTF-16 unit for one, so Length never changes and i stays
        /// valid. Example: source "ABA", find "A", replace "C": at i=0 both A's become C, giving
        /// "CBC", and no later position matches.
        /// </summary>
        public static string Translate(string strSource, string cstrFind, string cstrReplace)
        {
            for (int i = 0; i < strSource.Length; i++)
            {
                string s = strSource.Substring(i, 1);
                int p = cstrFind.IndexOf(s);
                if (p != -1)
                {
                    strSource = strSource.Replace(s, cstrReplace.Substring(p, 1));
                }
            }
            return strSource;
        }

        /// <summary>
        /// Converts traditional to simplified by searching strChTrad and taking the same index from
        /// strChSimp.
        /// </summary>
        public static string TurnSampleCH(string str)
        {
            return Translate(str, strChTrad, strChSimp); 
        }

        /// <summary>
        /// The reverse mapping: searches strChSimp and takes the same index from strChTrad.
        /// </summary>
        public static string TurnTradCH(string str)
        {
            return Translate(str, strChSimp, strChTrad); 
        }

        /// <summary>
        /// Walks fullword in array order, so an earlier entry's output can feed a later entry. An
        /// entry "short|long" is applied to every occurrence of short when the expansion is not
        /// longer, or when the first short.Length+1 characters of long are not already in the text;
        /// that guard stops text that was already expanded from being expanded again. The length
        /// test comes first so the Substring runs only when long is at least one character longer
        /// than short. Entries with no '|' are skipped.
        /// </summary>
        public static string fullrepl(string oldStr)
        {
            string pair = "";
            for (int i = 0; i < fullword.Length; i++)
            {
                pair = fullword[i];
                if (pair.IndexOf('|') != -1)
                {
                    string[] parts = pair.Split(new char[] { '|' });
                    // Trace for "Fr Rice": "Fr|Fr." checks the prefix "Fr.", which is absent, so
                    // the text becomes "Fr. Rice". Then "Fr.|Fried" checks "Frie", which is
                    // absent, giving "Fried Rice". Then "Fr|Fried" finds "Fri" already present and
                    // skips. A second example: "Brocco" in "Broccoli" is skipped because "Broccol"
                    // is present.
                    if (oldStr.IndexOf(parts[0]) != -1 && (parts[1].Length <= parts[0].Length || oldStr.IndexOf(parts[1].Substring(0, parts[0].Length + 1)) == -1))
                    {
                        oldStr = oldStr.Replace(parts[0], parts[1]);
                    }
                }
            }
            return oldStr;
        }

        public static DateTime dtStartDate;
        public static DateTime dtEndDate;

        /// <summary>
        /// Nine parallel special-method slots (Chinese and English). loadspMethodTB overwrites them
        /// by row index, so a table with more than nine rows would index past the end.
        /// </summary>
        public static String[] specialMethodCN = new string[] { "(清除)", "加", "多", "换", "少", "不要", "跟", "只要", "" };
        public static String[] specialMethod = new string[] { "(Clear)", "Add", "More", "Sub", "Less", "No", "With", "Only", "" };

        /// <summary>
        /// Abbreviation table in "abbreviation|expansion" form, matched case-sensitively in this
        /// order. Repeated entries such as "Chin|Chinese" add nothing once the guard in fullrepl
        /// sees the expansion. The leading space in " Teri" restricts that entry to matches that
        /// follow a space.
        /// </summary>
        public static string[] fullword = new string[] {
"Lobster s.|Lobster Sauce",
"Chin|Chinese",
"Snow P|Snow Peas",
"Snowp|Snow Peas","Chin|Chinese","Blk  s.|Black Sauce","Blk s.|Black Sauce","Blk s|Black Sauce","Blkbn.s|Black Bean Sauce","Gar.s|Garlic Sauce","S&S|Sweet&Sour","Brocco|Broccoli","Oni|Onion","G P|Gai Pan","M Veg|Mixed Vegetable","Veg|Vegetable","Mix|Mixed","mix|mixed","Veg|Vegetable","Fr|Fr.","Fr.|Fried","Fr|Fried","FR|Fried Rice","Lo M|Lo Mein","Chow M|Chow Mein","Chop S|Chop Suey","Mei F|Mei Fun","EFY|Egg Foo Young","FF|French Frices","Chk|Chicken","Ndle|Noodle","Ndl|Noodle","Pln|Plain","R Pork|Roast Pork","R Pk|Roast Pork","Scal|Scallop","Sze|Szechuan","Ppr|Pepper","Ssm|Sesame",
"Stmd|Stemed",
"Stk|Stick",
"Spc|Spicy","Oys.s|Oyster Sauce","S.S.|Sweet Sour","Swt&Sour|Sweet Sour","Chckn|Chicken","Lob|Lobster","Pok|Pork","EYoung|Egg Young","Pork W|Pork With","Pork w|Pork with","Beef W|Beef With","Beef w|Beef with","Szh|Szechuan","GBen|Green Bean","Meinein|Mein","W Onion|With Onion","Chw|Chow","Mn|Mein","Chick|Chicken","Chckn|Chicken","Dr.|Drink","Lk|Lake","Shrmp|Shrimp","Shmp|Shrimp","Shm|Shrimp","fmly|family","Grn|Green","Mushrm|Mushroom","Mshrm|Mushroom","Sbgm|Subgum","Comb|Combo","Brocc|Broccoli","Broc|Broccoli","Scllns|Scallions","Chck|Chicken","Pl|Plain","Spy|Spicy","Bnlss|Boneless","Ck|Chicken","Bf|Beef","R PK|Roast Pork","Pk|Pork","VR|Vegetable Rice","Bn|Bean","J.Shrimp|Jump Shrimp","Blk.s|Black Sauce","Oyster.s|Oyster Sauce","Tmto|Tomato","KP|Kong Po","MeinF|Mein Fun","Singapr|Singapore","Mustard S|Mustard Sauce","Trpl|Triple"," Teri|Teriyaki","w.|with ","Lobster.s|Lobster Sauce","Oyster s.|Oyster Sauce","(S)|(Sm)","(L)|(Lg)","(Q)|(Qt)","Stem|Steam"
        };

        //fullword used to get full spell

        public static string resname = "";
        /// <summary>
        /// Store details filled by getresinfo from resource strings. address is built there from
        /// the street, city, state and zip parts rather than read directly.
        /// </summary>
        public static string streetname = "";
        public static string cityname = "";
        public static string statename = "";
        public static string zipcode = "";
        public static string telinfo = "";
        public static string faxinfo = "";
        public static string address = "";
        public static string resname2 = "";
        public static string email = "";

        /// <summary>
        /// Returns telinfo when address is null or empty, which includes the case where both are
        /// empty. It returns address when only telinfo is missing, and joins both with CRLF when
        /// both are present.
        /// </summary>
        public static string AddressAndTelInfo
        {
            get
            {
                if (address == null || address == string.Empty)
                {
                    return telinfo;
                }
                else if (telinfo == null || telinfo == string.Empty)
                {
                    return address;
                }
                else
                {
                    return address + "\r\n" + telinfo;
                }
            }
        }
        /// <summary>
        /// loadConfig only ever sets this to true and never back to false, so once a load has found
        /// this machine to be the host, the flag stays set for the life of the process.
        /// </summary>
        public static bool isHost = false; //default as client
        public static string NetOrderLink = "http://www.jalnoto.example";

        public static string specialtext = "";
        public static string specialtext2 = "";

        /// <summary>
        /// Kept as an entry point; it only runs loadConfig.
        /// </summary>
        public static void InitDatabaseLite()
        {
            loadConfig();
        }

        /// <summary>
        /// Loads the config table on first use when it has no rows. It returns the trimmed
        /// configvalue of the first row whose configkey matches, or "" when no row matches. A
        /// missing key and an empty value therefore look the same to callers.
        /// </summary>
        public static string config(string str)
        {
            if (DTconfig.Rows.Count == 0) loadConfig();   //read  table
            // The key is pasted into a DataTable filter expression between single quotes, so
            // callers pass plain key names.
            DataRow[] rows = DTconfig.Select(" configkey = '" + str + "'");
            if (rows.Length == 0)
            {
                return "";
            }
            else
            {
                return rows[0]["configvalue"].ToString().Trim();
            }
        }

        /// <summary>
        /// An empty or missing value counts as 0. The catch runs the same conversion again, so a
        /// non-numeric value such as "abc" still leaves this method as a FormatException.
        /// </summary>
        public static int intConfig(string str)
        {
            string content = config(str);
            if (content.Trim().Length == 0) content = "0";
            try
            {
                return Convert.ToInt32(content);
            }
            catch
            {
                return Convert.ToInt32(content);
            }
        }

        /// <summary>
        /// Returns false for a missing or empty value, "0", and case-insensitive "false", "null",
        /// "nul", "no" or "not". Any other text is true, for example "2", "yes" or "off". config
        /// trims the value first, so a value of only spaces also counts as false.
        /// </summary>
        public static bool boolConfig(string str1)
        {
            string content = config(str1);
            if (content == "" ||
                content == "0" ||
                content.ToLower() == "false" ||
                content.ToLower() == "null" ||
                content.ToLower() == "nul"||
                content.ToLower() == "no"||
                content.ToLower() == "not" 
                )
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Only a value whose ToString is exactly "1" gives true. "True", "01" and DBNull (whose
        /// text is "") all give false, and a null argument throws on ToString.
        /// </summary>
        public static bool GetBoolean(object Fieldname)
        {
            bool Holdvalue;
            if (Fieldname.ToString() == "1") //ture or false
            {
                Holdvalue = true;
            }
            else
            {
                Holdvalue = false;
            }
            return Holdvalue;

        }

        /// <summary>
        /// Replaces DtLang with the languages table. The BaseTxt primary key lets funcLang look up
        /// rows with Rows.Find, so BaseTxt values must be unique for the key to be set.
        /// </summary>
        public static void loadLang()
        {
            DbClass dbc = new DbClass(DBConfig);

            //load Lang
            string strsql = "select * from languages";
            dbc.TableFill(dbc.Sqliteconn, strsql, ref  DtLang);   //get  table
            DtLang.TableName = "languages";    //set tablename
            DtLang.PrimaryKey = new DataColumn[] { DtLang.Columns["BaseTxt"] };
            
            //释放
            dbc.Sqliteconn.Close();
            dbc = null;
        }

        /// <summary>
        /// Translates a UI string through DtLang, loading the table when it is empty. The lookup
        /// uses the trimmed text. When no row exists, or when any lookup throws (the catch swallows
        /// it), the result falls back to the trimmed input. Branch order matters: in three-language
        /// mode the combined-language label is checked first, then enLang, then LangStatus 3;
        /// otherwise Chinese is used. Simplified output is applied only when the SampleChimeseTexT
        /// config flag is set.
        /// </summary>
        public static string funcLang(string str)
        {
            if (DtLang.Rows.Count == 0) loadLang();
            string str1 = str.Trim();
            try
            {
                DataRow rows=DtLang.Rows.Find(str1);
                if (rows != null)
                {
                    if (Lang3)
                    {
                        // This label check runs only when the label itself has a row in DtLang. It
                        // returns "En/中文/" followed by the ThirdLanguageName config value.
                        if (str == "English/Chinese" || str=="English/中文" || str == "En/Cn")
                            return "En/中文/" + config("ThirdLanguageName");
                        else if (enLang)
                        {
                            // In three-language mode, English returns the caller's original
                            // untrimmed text rather than the table's EnTxt.
                            str1 =str;
                        }else if (LangStatus == 3)
                        {
                            str1 = rows["EnTxt"].ToString();
                        }else
                        {
                            if(boolConfig("SampleChimeseTexT"))
                            {
                                str1 = TurnSampleCH(rows["CnTxt"].ToString());
                            }else
                            str1 = rows["CnTxt"].ToString();
                        }
                    }
                    else
                    {
                        // str1 is taken from the row just below, so this rewrite affects only the
                        // fallback at the end of the method.
                        if (str == "English/中文")
                            str = "English/Chinese";
                        if(boolConfig("SampleChimeseTexT"))
                        {
                            str1 = enLang ? rows["EnTxt"].ToString() : TurnSampleCH(rows["CnTxt"].ToString());
                        }else
                        str1 = enLang ? rows["EnTxt"].ToString() : rows["CnTxt"].ToString();
                    }
                }
            }
            catch
            {

            }
            // A row whose chosen column is blank also falls back to the trimmed input, so
            // untranslated entries show their base text.
            if (str1.Trim().Length == 0) str1 = str.Trim();
            return str1;
        }

        /// <summary>
        /// Marks every in-memory row as unchanged, then rewrites the stored languages table from
        /// DtLang. The four save methods below follow the same pattern for their own tables.
        /// </summary>
        public static void SaveLang()
        {
            DtLang.AcceptChanges();
            SqliteSaveConfig("languages", DtLang);
        }

        public static void savePrinterSetting()
        {
            printertb.AcceptChanges();
            SqliteSaveConfig("Printers", printertb);
        }

        public static void saveSpecialMethod()
        {
            spMethodTB.AcceptChanges();
            SqliteSaveConfig("SpecialMethod", spMethodTB);
        }

        public static void saveOrderTypeMethod()
        {
            OrderTypeTB.AcceptChanges();
            SqliteSaveConfig("OrderType", OrderTypeTB);
        }

        public static void SaveConfig()
        {
            DTconfig.AcceptChanges();
            SqliteSaveConfig("config", DTconfig);
        }

        /// <summary>
        /// Clears the named table in the config file, then hands the same select and the in-memory
        /// table to dbfill. The delete has to come first so the stored table is emptied before the
        /// rows are written. A -1 from dbfill shows DbClass.ErrMess. The table name is concatenated
        /// into the SQL, so callers pass fixed names.
        /// </summary>
        public static void SqliteSaveConfig(string Tbname, DataTable Dt)
        {
            DbClass dbc = new DbClass(DBConfig);

            //clear origin data from sqlite
            string strsqlDesc = "delete  from  " + Tbname;
            dbc.UpdateDB(dbc.Sqliteconn, strsqlDesc, null);
            strsqlDesc = "select * from  " + Tbname;
            if (dbc.dbfill(dbc.Sqliteconn, strsqlDesc, Dt) == -1) MessageBox.Show(dbc.ErrMess);

            //释放
            dbc.Sqliteconn.Close();
            dbc = null;
        }

        /// <summary>
        /// Replaces DTconfig with the config table ordered by id and keyed on ID, then derives the
        /// server settings. An empty DBdir becomes "Localhost". Any case of "localhost" makes this
        /// machine the host; otherwise the host is matched by IP or by machine name.
        /// </summary>
        public static void loadConfig()
        {
            DbClass dbc = new DbClass(DBConfig);

            //load config
            string strsql = "select * from config order by id";
            dbc.TableFill(dbc.Sqliteconn, strsql, ref  DTconfig);   //get  table
            DTconfig.TableName = "config";    //set tablename
            DTconfig.PrimaryKey = new DataColumn[] { DTconfig.Columns["ID"] };
            
            //释放
            dbc.Sqliteconn.Close();
            dbc = null;
            //*******************
            ServerName = config("DBdir");
            if (ServerName == "") ServerName = "Localhost";
            if (ServerName.ToLower() == "localhost")
            {
                isHost = true;
            }
            else
            {
                string ipall = GetClientAllIp();
                if (("|" + ipall + "|").IndexOf("|" + ServerName + "|") != -1 || ServerName ==GetClientName())
                {
                    isHost = true;
                }
            }
        }

        /// <summary>
        /// Resolves this machine's own host name and joins every address, IPv6 included, with '|'.
        /// The trailing bar is trimmed, so one address gives "a" and none gives "".
        /// </summary>
        public static string GetClientAllIp()
        {
            string hostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(hostName);
            string myIp = "";
            foreach (IPAddress ipa in ipEntry.AddressList)
                myIp = myIp + ipa.ToString().Trim() + "|";
            return myIp.Trim('|');
        }

        /// <summary>
        /// The table name is set before the fill, and no primary key is set. Unlike loadPrintpre,
        /// rows here cannot be found with Rows.Find.
        /// </summary>
        public static void loadPrinterTable()
        {
            DbClass dbc = new DbClass(DBConfig);

            string strsql = "select * from printers";
            printertb.TableName = "printers";  
            dbc.TableFill(dbc.Sqliteconn, strsql, ref  printertb);  

            //释放
            dbc.Sqliteconn.Close();
            dbc = null;
        }

        /// <summary>
        /// Keyed on ID so that rows can be found with Rows.Find.
        /// </summary>
        public static void loadPrintpre()
        {
            DbClass dbc = new DbClass(DBConfig);

            string strsql = "select * from  printerprev";
            dbc.TableFill(dbc.Sqliteconn, strsql, ref  Printpre);  
            Printpre.TableName = "printerprev";
            Printpre.PrimaryKey = new DataColumn[] { Printpre.Columns["ID"] };
            
            //释放
            dbc.Sqliteconn.Close();
            dbc = null;
        }

        /// <summary>
        /// Uploads one table: reads it from the config file and replaces the MySQL table of the
        /// same name through MySqlSaveDb. getClientTable does the same from the DBLite file.
        /// </summary>
        public static void getClientTableConfig(string tbName)
        {
            DataTable Dt = new DataTable();
            DbClass dbc = new DbClass(DBConfig);
            string strSql1 = "select * from " + tbName;
            dbc.TableFill(dbc.Sqliteconn, strSql1, ref Dt);
            //释放
            dbc.Sqliteconn.Close();
            dbc = null;
            MySqlSaveDb(tbName, Dt);
            Dt.Dispose();
        }

        public static void getClientTable(string tbName)
        {
            DataTable Dt = new DataTable();
            DbClass dbc = new DbClass(DBLite);
            string strSql1 = "select * from " + tbName;
            dbc.TableFill(dbc.Sqliteconn, strSql1, ref Dt);
            //释放
            dbc.Sqliteconn.Close();
            dbc = null;
            MySqlSaveDb(tbName, Dt);
            Dt.Dispose();
        }

        /// <summary>
        /// Deletes every row of the server table, then passes the local rows to dbfill2. ServerName
        /// comes from loadConfig, so until loadConfig has run this targets the default "localhost".
        /// </summary>
        public static void MySqlSaveDb(string Tbname, DataTable Dt)
        {
            DbClass dbc = new DbClass(ServerName, UserName, UserPass,DBname,ServerCode);


            //clear origin data from mysql
            string strsqlDesc = "delete  from  " + Tbname;
            dbc.UpdateDB(dbc.Mysqlconn, strsqlDesc, null);

            strsqlDesc = "select * from  " + Tbname;
            dbc.dbfill2(dbc.Mysqlconn, strsqlDesc, Dt, Tbname);

            dbc.Mysqlconn.Close();
            dbc = null;
        }

        /// <summary>
        /// Runs the text through cmd.exe /c with stdout captured and no window. A timeout of 0
        /// waits for exit with no limit; any other value waits at most that many milliseconds.
        /// ReadToEnd then reads until the process closes its output. It returns "" for a null or
        /// empty command and when starting the process throws; the exception is written to the
        /// console. The finally block closes the Process object either way.
        /// </summary>
        public static string Execute(string dosCommand, int outtime)
        {
            string output = "";
            if (dosCommand != null &&dosCommand !="")
            {

                Process process = new Process();
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = "cmd.exe";
                info.Arguments = "/c" + dosCommand;
                info.UseShellExecute = false;
                info.RedirectStandardInput = false;
                info.RedirectStandardOutput = true;
                info.CreateNoWindow = true;
                process.StartInfo = info;
                try
                {
                    if (process.Start())
                    {
                        if (outtime == 0)
                        { 
                            process.WaitForExit();
                        } 
                        else
                        {
                            process.WaitForExit(outtime);
                        }
                        output = process.StandardOutput.ReadToEnd();
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
                finally
                {
                    if (process != null)
                    {
                        process.Close();
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Starts an interactive cmd.exe, types the command and then "exit" on its stdin, and
        /// returns only what was written to stderr. CmdFailed reads that result. A working
        /// directory that does not exist (with trailing backslashes trimmed) falls back to "", the
        /// current directory.
        /// </summary>
        public static string StartCmd(string workingDirectory, string command)
        {
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.WorkingDirectory = Directory.Exists(workingDirectory.TrimEnd('\\')) ? workingDirectory.TrimEnd('\\') : "";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            p.StandardInput.WriteLine(command);
            p.StandardInput.WriteLine("exit");

            return p.StandardError.ReadToEnd();
        }

        /// <summary>
        /// Examples: "-- Retrieving table structure\r\nWarning: x\r\n" gives false. "mysqldump: Got
        /// error" gives true. StartsWith runs on the untrimmed line, so "  --" with leading spaces
        /// counts as a failure. Trim removes the '\r' that the '\n' split leaves behind, so blank
        /// lines are skipped.
        /// </summary>
        public static bool CmdFailed(string result)   //StartCmd 的错误输出除 mysqldump --verbose 的进度行(--)和警告外还有内容: 命令失败
        {
            foreach (string line in result.Split('\n'))
            {
                if (line.Trim().Length > 0 && !line.StartsWith("--") && line.IndexOf("Warning") == -1) return true;
            }
            return false;
        }

        public static bool ExeclsqlFile(string strPath)  //带合理性判断
        {
            try
            {
                FileStream fp = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fp, Encoding.UTF8);
                for (string s = sr.ReadLine(); s != null; s = sr.ReadLine())
                {
                    if (s.IndexOf("SQL_MODE=")!=-1 ||s.IndexOf("/*!")!=-1)  //not full backup
                    {
                        sr.Close();
                        fp.Close();
                        return false;
                    }

                    if(s.Trim()!="")
                    {
                        // Database errors are shown by ExecSqlComm and do not stop the loop.
                        ExecSqlComm(s.Trim());
                        Thread.Sleep(1000);
                    }
                }
                sr.Close();
                fp.Close();
                MessageBox.Show("完成.");
                return true;
            }
            catch
            {
                MessageBox.Show("不能读取指定文件");
                return false;
            }
        }

        /// <summary>
        /// Scans at most the first 30 lines, read as ASCII and lower-cased. It returns true if any
        /// of them selects the database named in DBname's default, with or without backticks. Any
        /// read error returns false.
        /// </summary>
        public static bool TestFile(string strPath)   //检测是不是用户使用错误
        {
            bool b = false;
            try
            {
                FileStream fp = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fp, Encoding.ASCII);
                string s="";
                for (int i = 0; i <30; i++)
                {
                    string line = sr.ReadLine();
                    if (line == null) break;
                    s = line.ToLower();

                     if(s.ToLower().IndexOf("use `jalnotodb`")!=-1) 
                        b=true;

                    if(s.ToLower().IndexOf("use jalnotodb")!=-1) 
                        b=true;
                }
                sr.Close();
                fp.Close();
                return b;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Each call uses its own connection. An empty statement is skipped, and an exception from
        /// UpdateDB is shown in a message box rather than rethrown.
        /// </summary>
        public static void ExecSqlComm( string sqlcomm)
        {
            DbClass dbc = new DbClass(ServerName, UserName, UserPass, DBname, ServerCode);

            try
            {
                if (sqlcomm.Length > 0)
                {
                    dbc.UpdateDB(dbc.Mysqlconn, sqlcomm, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            dbc.Mysqlconn.Close();
            dbc = null;

        }

        /// <summary>
        /// Same lookup and '|'-joined format as GetClientAllIp.
        /// </summary>
        public static string GetClientIp()
        {
            string hostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(hostName);
            string myIp = "";
            foreach (IPAddress ipa in ipEntry.AddressList)
                myIp = myIp + ipa.ToString().Trim() + "|";
            return myIp.Trim('|');
        }

        /// <summary>
        /// Compared with DBdir by loadConfig to decide isHost.
        /// </summary>
        public static string GetClientName()
        {
            return Dns.GetHostName();
        }

        /// <summary>
        /// Concatenates the hardware addresses of every Ethernet and Wi-Fi adapter, in the order
        /// Windows lists them, with no separator. Two adapters give 24 hex digits; an adapter with
        /// an empty address adds nothing.
        /// </summary>
        public static string getmac()
        {
            string mac = "";
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                if (IsEthernet(adapter))
                {
                    mac += adapter.GetPhysicalAddress().ToString().Replace(":", "");
                }
            }
            return mac;
        }

        /// <summary>
        /// Defaults the extension to "tmp".
        /// </summary>
        public static void WriteFile(string filename, string filemess)
        {
            WriteFile(filename, filemess, "tmp");
        }

        /// <summary>
        /// Writes to the executable's directory as filename.filetype, creating the file or
        /// truncating the old one so no earlier text remains. The text is written as UTF-16 with a
        /// byte-order mark and a trailing newline. Closing the writer also closes the stream.
        /// </summary>
        public static void WriteFile(string filename, string filemess, string filetype)
        {
            string FilePath;
            int reln = System.Windows.Forms.Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
            FilePath = System.Windows.Forms.Application.ExecutablePath.Substring(0, reln);
            FileInfo fi = new FileInfo(FilePath + Path.DirectorySeparatorChar + filename + "." + filetype.Trim());
            FileStream fs;
            if (!fi.Exists)
            {
                fs = new FileStream(fi.ToString(), FileMode.Create);
            }
            else
            {
                fs = new FileStream(fi.ToString(), FileMode.Truncate);
            }
            StreamWriter sw = new StreamWriter(fs, Encoding.Unicode);
            sw.WriteLine(filemess);
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Same as WriteFile, but writes UTF-8.
        /// </summary>
        public static void WriteFile2(string filename, string filemess, string filetype)
        {
            string FilePath;
            int reln = System.Windows.Forms.Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar);
            FilePath = System.Windows.Forms.Application.ExecutablePath.Substring(0, reln);
            FileInfo fi = new FileInfo(FilePath + Path.DirectorySeparatorChar + filename + "." + filetype.Trim());
            FileStream fs;
            if (!fi.Exists)
            {
                fs = new FileStream(fi.ToString(), FileMode.Create);
            }
            else
            {
                fs = new FileStream(fi.ToString(), FileMode.Truncate);
            }
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            sw.WriteLine(filemess);
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Takes a full path instead of a name relative to the executable's directory, and writes
        /// UTF-8.
        /// </summary>
        public static void WriteFile3(string filename, string filemess)
        {
            FileInfo fi = new FileInfo(filename);
            FileStream fs;
            if (!fi.Exists)
            {
                fs = new FileStream(fi.ToString(), FileMode.Create);
            }
            else
            {
                fs = new FileStream(fi.ToString(), FileMode.Truncate);
            }
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            sw.WriteLine(filemess);
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Only wired Ethernet and 802.11 adapters count; loopback, tunnel and other types return
        /// false.
        /// </summary>
        public static bool IsEthernet(NetworkInterface adapter)
        {
            if (NetworkInterfaceType.Ethernet == adapter.NetworkInterfaceType ||
            NetworkInterfaceType.Wireless80211 == adapter.NetworkInterfaceType)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies five DLLs from the executable's directory into c:\windows with /Y (overwrite),
        /// then registers vxncom.dll with regsvr32. Each Execute call gets a 1 ms timeout, so the
        /// wait ends almost at once and Execute then reads the command's output until it ends.
        /// </summary>
        public static void RegFD()
        {

            String exeDir;
            int reln = System.Windows.Forms.Application.ExecutablePath.LastIndexOf("\\");
            exeDir = System.Windows.Forms.Application.ExecutablePath.Substring(0, reln);

            string dll = "vxncom.dll";
            Execute("copy \"" + exeDir + "\\" + dll + "\" c:\\windows\\" + dll   +" /Y", 1);
            dll = "libeay32.dll";
            Execute("copy \"" + exeDir + "\\" + dll + "\" c:\\windows\\" + dll + " /Y", 1);
            dll = "ssleay32.dll";
            Execute("copy \"" + exeDir + "\\" + dll + "\" c:\\windows\\" + dll + " /Y", 1);
            dll = "msvcp60.dll";
            Execute("copy \"" + exeDir + "\\" + dll + "\" c:\\windows\\" + dll + " /Y", 1);
            dll = "msvcrt.dll";
            Execute("copy \"" + exeDir + "\\" + dll + "\" c:\\windows\\" + dll + " /Y", 1);

            Execute("c:\\windows\\system32\\regsvr32 c:\\windows\\vxncom.dll", 1);
        }

        /// <summary>
        /// Scans the machine-wide uninstall entries in the order the registry returns them. It
        /// returns InstallLocation from the first entry whose DisplayName contains "MySQL"
        /// (case-sensitive), which can itself be "". It returns "" when no entry matches.
        /// </summary>
        public static string getMysqlPath()
        {
            string uninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
            using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(uninstallKey))
            {
                if (rk != null)
                {
                    foreach (string skName in rk.GetSubKeyNames())
                    {
                        using (Microsoft.Win32.RegistryKey sk = rk.OpenSubKey(skName))
                        {
                            if (sk != null)
                            {
                                string AppName = sk.GetValue("DisplayName", "").ToString();
                                string AppPath = sk.GetValue("InstallLocation", "").ToString();
                                if (AppName.IndexOf("MySQL")!=-1) return AppPath;
                                
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Maps the OS to a small code: 0 to 2 for the Win32Windows family, and 3 to 7 for NT.
        /// Every branch assigns ver, so the initial 5 is always replaced. NT 6.0 gives 6, and 6.1
        /// or any later 6.x minor gives 7. A major version of 8 or higher, such as 10, and any
        /// unknown platform give -1.
        /// </summary>
        public static int getOSVersion()
        {
            int ver = 5; //xp
            OperatingSystem osInfo = System.Environment.OSVersion;
            PlatformID plat = osInfo.Platform;
            switch (plat)
            {
                case PlatformID.Win32Windows:
                    switch (osInfo.Version.Minor)
                    {
                        case 0:
                            ver = 0; // "95";
                            break;
                        case 10:
                            ver = 1; // "98";
                            break;
                        case 90:
                            ver = 2; // "Me";
                            break;
                        default:
                            ver =-1;
                            break;
                    }
                    break;
                case PlatformID.Win32NT:
                    switch (osInfo.Version.Major)
                    {
                        case 3:
                            ver = 3; // "NT 3.51";
                            break;
                        case 4:
                            ver = 4; // "NT 4.0";
                            break;
                        case 5:
                            ver = 5; // "2000";
                            break;
                        case 6:
                            ver = osInfo.Version.Minor == 0 ? 6 : 7; // 6.0 "Vista", 6.1 "Win7" 及以后
                            break;
                        case 7:
                            ver = 7; // "Win7";
                            break;
                        default:
                            ver = -1;
                            break;
                    }
                    break;
                default:
                    ver =-1;
                    break;
            }

            return ver;
        }

        /// <summary>
        /// Produces a quoted SQL literal in 24-hour form, 'yyyy-MM-dd HH:mm:ss'. GetDateStrNoTime
        /// gives the same form with the time fixed at 00:00:00.
        /// </summary>
        public static string GetDateStr(System.DateTime DateTime)
        {
            string ds = "'" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime) + "'";
            return ds;
            
        }

        /// <summary>
        /// Loads setting.xml from the startup folder into the caller's DataSet, inferring the
        /// schema. Only XmlException is caught: it shows a message and ends the process with code
        /// -1. A missing file or any other error propagates to the caller.
        /// </summary>
        public static void SafeSettingXmlRead(DataSet setting)
        {
            try
            {
                string filename = GetPath("setting.xml");
                setting.ReadXml(filename, XmlReadMode.InferSchema);
            }
            catch (System.Xml.XmlException ex)
            {
                MessageBox.Show("Error in reading config data," + ex.Message + ", Check setting.xml or contact with customer service.");
                Application.Exit();
                System.Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Adds a backslash only when the startup path lacks one, so the result always has exactly
        /// one separator before the file name.
        /// </summary>
        public static string GetPath(string Filename)
        {
            string fullpath = System.IO.Path.GetFullPath(Application.StartupPath);
            if (!fullpath.EndsWith("\\"))
            {
                fullpath += "\\";
            }
            return fullpath + Filename;
        }

        /// <summary>
        /// Downloads one table: reads it from MySQL and replaces the same table in the DBLite file.
        /// The config is loaded first, when empty, so ServerName reflects DBdir.
        /// </summary>
        public static void getHostTable(string tbName)
        {
            if (DTconfig.Rows.Count == 0) loadConfig();
            DataTable Dt = new DataTable();

            DbClass dbc = new DbClass(ServerName, "jalnoto", UserPass, DBname, ServerCode);
            string strSql1;
                strSql1 = "select * from " + tbName;
            dbc.TableFill(dbc.Mysqlconn, strSql1, ref Dt);
            dbc.Mysqlconn.Close();
            dbc.Mysqlconn.Dispose();
            dbc = null;
            SqliteSaveDb(tbName, Dt);
        }

        /// <summary>
        /// Same delete-then-refill pattern as SqliteSaveConfig, but on the DBLite file, and
        /// dbfill's result is not checked.
        /// </summary>
        public static void SqliteSaveDb(string Tbname, DataTable Dt)
        {
            DbClass dbc = new DbClass(DBLite);

            //clear origin data from sqlite
            string strsqlDesc = "delete  from  " + Tbname;
            dbc.UpdateDB(dbc.Sqliteconn, strsqlDesc, null);
            strsqlDesc = "select * from  " + Tbname;
            dbc.dbfill(dbc.Sqliteconn, strsqlDesc, Dt);

            dbc.Sqliteconn.Close();
            dbc.Sqliteconn.Dispose();
            dbc = null;
        }

        /// <summary>
        /// Updates an existing key only; a key with no row is left absent and nothing is inserted.
        /// Single quotes are doubled for the SQL literal, so the value it's is stored from 'it''s',
        /// and null becomes "". Exceptions are swallowed. The reload afterwards refreshes DTconfig,
        /// ServerName and isHost.
        /// </summary>
        public static void SaveConfig(string keyname, string keyvalue)
        {
            DbClass dbc = new DbClass(DBConfig);

            string strsqlDesc = "update config set configvalue ='"+(keyvalue ?? "").Replace("'", "''")+"'    where  configkey='"+(keyname ?? "").Replace("'", "''")+"'";
            try
            {
            if (dbc.UpdateDB(dbc.Sqliteconn, strsqlDesc, null) == -1) MessageBox.Show(dbc.ErrMess);
            }
            catch{}
            dbc.Sqliteconn.Close();
            dbc.Sqliteconn.Dispose();
            dbc = null;
            loadConfig();
        }

        /// <summary>
        /// Wraps strFormat in a composite format using the current culture. For example, 3.456 with
        /// "0.00" gives "3.46".
        /// </summary>
        public static string StringFormat(double dAmount,String strFormat)
        {
            return String.Format("{0:" + strFormat + "}", dAmount);
        }

        /// <summary>
        /// Appends to POSconfigLog.txt in the current working directory: the message on a new line,
        /// then the local time and date, then a dashed separator. Errors after the file opens are
        /// swallowed.
        /// </summary>
        public static void WriteLog(string logMessage)
        {
            StreamWriter w = new StreamWriter("POSconfigLog.txt", true);
            if (w != null)
            {
                try
                {
                    w.Write("\r\n" + logMessage);
                    w.WriteLine("  {0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                    w.WriteLine("-------------------------------");
                    w.Flush();
                    w.Close();
                }
                catch (Exception)
                {
		        }  			
            }	
        }

        /// <summary>
        /// Every character of seperator acts as a delimiter, so "3,5;8" with ",;" gives {3,5,8}. An
        /// empty string returns {0}. An empty or non-numeric piece, as in "1,,2", throws
        /// FormatException from int.Parse.
        /// </summary>
        public static int[] GetIntFromString(string comString,string seperator)
        {
            if (comString == string.Empty)
            {
                int[] empty = new int[1];
                return empty;
            }
            string[] sNums=comString.Split(seperator.ToCharArray());
            int[] nums = new int[sNums.Length];
            for (int a = 0; a <= sNums.Length - 1; a++)
            {
                nums[a] = int.Parse(sNums[a]);
            }
            return nums;
        }

        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Any, so "1,234.5", "(5)" and " 1e3 "
        /// all count as numeric. A null argument converts to "" and gives false.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            bool isNum;


            double retNum;

            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);

            return isNum;

        }

        public static string GetDateStrNoTime(System.DateTime DateTime)
        {
            string ds = "'" + string.Format("{0:yyyy-MM-dd}", DateTime).Trim() + " 00:00:00'";
            return ds;
        }

        /// <summary>
        /// Replaces spMethodTB ordered by seq, then copies cnname and enname into the nine-slot
        /// arrays by row index. A row count above nine throws IndexOutOfRangeException; with fewer
        /// rows, the later slots keep their previous values.
        /// </summary>
        public static void loadspMethodTB()
        {
            DbClass dbc = new DbClass(DBConfig);

            string strsql = "select * from SpecialMethod order by seq";
            spMethodTB.TableName = "SpecialMethod";
            dbc.TableFill(dbc.Sqliteconn, strsql, ref  spMethodTB);
            //释放
            dbc.Sqliteconn.Close();
            dbc.Sqliteconn.Dispose();
            dbc = null;
            for (int i = 0; i < spMethodTB.Rows.Count; i++)
            {
                specialMethodCN[i] = spMethodTB.Rows[i]["cnname"].ToString();
                specialMethod[i] = spMethodTB.Rows[i]["enname"].ToString();
            }
        }

        /// <summary>
        /// Keyed on id, then copies the names into the eight order-type slots by row index, with
        /// the same bounds as loadspMethodTB.
        /// </summary>
        public static void loadOrderTypeTB()
        {
            DbClass dbc = new DbClass(DBConfig);

            string strsql = "select * from ordertype order by id";
            OrderTypeTB.TableName = "OrderType";
            dbc.TableFill(dbc.Sqliteconn, strsql, ref  OrderTypeTB);
            OrderTypeTB.PrimaryKey = new DataColumn[] { OrderTypeTB.Columns["id"] };
            //释放
            dbc.Sqliteconn.Close();
            dbc.Sqliteconn.Dispose();
            dbc = null;
            for (int i = 0; i < OrderTypeTB.Rows.Count; i++)
            {
                OrdertypesCn[i] = OrderTypeTB.Rows[i]["cnname"].ToString();
                OrdertypesEn[i] = OrderTypeTB.Rows[i]["enname"].ToString();
            }
        }

        /// <summary>
        /// Looks up, in splitinfor, the orderID recorded for this newID and returns it trimmed. It
        /// returns "" when the query throws.
        /// </summary>
        public static string SplitFrom(int OrderID)
        {
            string StrSplit="";
            DbClass dbs = new DbClass(ServerName, "jalnoto", UserPass, DBname,ServerCode);
            string sq = "select orderID from splitinfor  where newID =" + OrderID;
            try
            {
                dbs.readfill(dbs.Mysqlconn, ref StrSplit, sq);
            }
            catch
            {
                StrSplit = "";
            }
            dbs.Mysqlconn.Close();
            dbs.Mysqlconn.Dispose();
            dbs = null;
            return StrSplit.Trim();
        }

        /// <summary>
        /// Returns the TodaysID stored for the order, or -1 when the query throws.
        /// </summary>
        public static int getTodaysID(int orderID)
        {
            int idtoday = -1;
            DbClass dbs = new DbClass(ServerName, "jalnoto", UserPass, DBname,ServerCode);
            try
            {
                dbs.readfill(dbs.Mysqlconn, ref idtoday, "select  TodaysID from orders  where OrderID =" + orderID);
            }
            catch
            {
                idtoday = -1;
            }
            dbs.Mysqlconn.Close();
            dbs.Mysqlconn.Dispose();
            dbs = null;
            return idtoday;
        }

        /// <summary>
        /// Returns a value in [0, MaxNum) that differs from the previous value passed in temp, and
        /// stores it back into temp. Each attempt sleeps 25 ms and seeds from the clock multiplied
        /// by temp, with unchecked overflow wrapping; a repeat retries recursively. A caller needs
        /// MaxNum of at least 2 when temp already lies in range, because with MaxNum 1 and temp 0
        /// no other value exists.
        /// </summary>
        public static int CreateRndNum(int MaxNum,ref int temp)
        {
            Random rnd = new Random();
            System.Threading.Thread.Sleep(25);
            rnd = new Random(DateTime.Now.Millisecond * temp * (int)DateTime.Now.Ticks);
            int ret=rnd.Next(MaxNum);
            if (temp == ret)
            {
                return CreateRndNum(MaxNum,ref temp);
            }
            else
            {
                temp = ret;
                return ret;
            }
        }

        /// <summary>
        /// Same format as WriteLog, written to TestLog.txt.
        /// </summary>
        public static void TestLog(string logMessage)
        {
            StreamWriter w = new StreamWriter("TestLog.txt", true);
            if (w != null)
            {
                try
                {
                    w.Write("\r\n" + logMessage);
                    w.WriteLine("  {0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                    w.WriteLine("-------------------------------");
                    w.Flush();
                    w.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reads store details from the resinfo resources of an assembly loaded by name. The first
        /// seven keys must exist, because a missing key returns null and ToString then throws out
        /// of this method. ResName2 and Email are optional and fall back to "". ResName2 keeps its
        /// surrounding spaces.
        /// </summary>
        public static void getresinfo()
        {
            System.Reflection.Assembly assb = System.Reflection.Assembly.Load("RaldevelRes");
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("RaldevelRes.resinfo", assb);
            resname = rm.GetObject("ResName").ToString().Trim();
            streetname = rm.GetObject("StreetName").ToString().Trim();
            cityname = rm.GetObject("CityName").ToString().Trim();
            statename = rm.GetObject("StateName").ToString().Trim();
            zipcode = rm.GetObject("Zipcode").ToString().Trim();
            telinfo = rm.GetObject("Telinfo").ToString().Trim();
            faxinfo = rm.GetObject("Faxinfo").ToString().Trim();
	        address = string.Empty;
            if (streetname.Trim() != string.Empty)
            {
                address = streetname.Trim()+",";
            }
            // City, state and zip are added only after a street. With street S, city C, state T
            // and zip Z, the text grows to "S,C, T Z," and the final character is dropped, giving
            // "S,C, T Z". With no zip, "S,C, T " loses its space. A street alone stays "S,", with
            // its comma, because this block does not run.
            if (address != string.Empty && (cityname.Trim() != string.Empty || statename.Trim() != string.Empty || zipcode.Trim() != string.Empty))
            {
                if (cityname.Trim() != string.Empty)
                {
                    address = address + cityname.Trim() + ", ";
                }
                if (statename.Trim() != string.Empty)
                {
                    address = address + statename.Trim() + " ";
                }
                if (zipcode.Trim() != string.Empty)
                {
                    address = address + zipcode.Trim() + ",";
                }
                address = address.Substring(0, address.Length - 1);
            }
            try
            {
                resname2 = rm.GetObject("ResName2").ToString();
            }
            catch (Exception ex)
            {
                resname2 = "";
            }
            try
            {
                email = rm.GetObject("Email").ToString().Trim();
            }
            catch (Exception ex)
            {
                email = "";
            }
        }

        /// <summary>
        /// Decodes Base64 and reads the bytes as UTF-8, so "QUI=" gives "AB". Null or empty input
        /// gives "", and malformed Base64 throws FormatException.
        /// </summary>
        public static string UnBase64String(string value)
        {
            if (value == null || value == "")
            {
                return "";
            }
            byte[] b = Convert.FromBase64String(value);
            return System.Text.Encoding.UTF8.GetString(b);
        }

        /// <summary>
        /// The inverse of UnBase64String: "AB" gives "QUI=", and null or empty gives "".
        /// </summary>
        public static string ToBase64String(string value)
        {
            if (value == null || value == "")
            {
                return "";
            }
            byte[] b = System.Text.Encoding.UTF8.GetBytes(value);
            return Convert.ToBase64String(b);
        }

        /// <summary>
        /// Trims the remainder unless the NotTrimSubItemBlankPreString config flag is true.
        /// </summary>
        public static string RemoveComma(string OrgString)
        {
            return RemoveStringComma(OrgString, (!boolConfig("NotTrimSubItemBlankPreString")));
        }
        
        /// <summary>
        /// Drops everything up to and including the first comma, either ASCII ',' or full-width
        /// '，', whichever comes first. For "x，y,z", p2=1 and p1=3, so p=1 and the result is "y,z".
        /// With no comma, p is -1 and Remove(0,0) returns the string unchanged.
        /// </summary>
        public static string RemoveStringComma(string OrgString,bool Trim)
        {
            int p1=OrgString.IndexOf(",", 0);
            int p2 = OrgString.IndexOf("，", 0);
            int p;
            if (p2 == -1)
            { p = p1; }
            else
                if (p1 == -1) { p = p2; }
                else
                {
                    if (p1 < p2)
                        p = p1;
                    else p = p2;
                }
            string NewString =OrgString.Remove(0,p+1);
            if (Trim) NewString = NewString.Trim();
            return NewString;
        }

        /// <summary>
        /// Applies position, size, name, text, tab order and flat style in one call. The overloads
        /// below differ only in whether they also set ForeColor, Font or Enabled.
        /// </summary>
        public static void SetMyButton(Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style)
        {
            mybutton.Size = new System.Drawing.Size(width, height);
            mybutton.Name = Name;
            mybutton.Text = Text;
            mybutton.TabIndex = TabIndex;
            mybutton.Location = new System.Drawing.Point(x, y);
            mybutton.FlatStyle = style;
        }

        public static void SetMyButton(Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style, Color fcl, Font font)
        {
            mybutton.ForeColor = fcl;
            mybutton.Size = new System.Drawing.Size(width, height);
            mybutton.Name = Name;
            mybutton.Text = Text;
            mybutton.TabIndex = TabIndex;
            mybutton.Location = new System.Drawing.Point(x, y);
            mybutton.Font = font;
            mybutton.FlatStyle = style;
        }

        public static void SetMyButton(Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style, Color fcl)
        {
            mybutton.ForeColor = fcl;
            mybutton.Size = new System.Drawing.Size(width, height);
            mybutton.Name = Name;
            mybutton.Text = Text;
            mybutton.TabIndex = TabIndex;
            mybutton.Location = new System.Drawing.Point(x, y);
            mybutton.FlatStyle = style;
        }

        public static void SetMyButton(Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style, Font font)
        {
            mybutton.Size = new System.Drawing.Size(width, height);
            mybutton.Name = Name;
            mybutton.Text = Text;
            mybutton.TabIndex = TabIndex;
            mybutton.Location = new System.Drawing.Point(x, y);
            mybutton.Font = font;
            mybutton.FlatStyle = style;
        }

        /// <summary>
        /// Also sets Enabled, so the button can be created disabled in the same call.
        /// </summary>
        public static void SetMyButton(Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style, Font font, bool enable)
        {
            mybutton.Size = new System.Drawing.Size(width, height);
            mybutton.Name = Name;
            mybutton.Text = Text;
            mybutton.TabIndex = TabIndex;
            mybutton.Location = new System.Drawing.Point(x, y);
            mybutton.Font = font;
            mybutton.FlatStyle = style;
            mybutton.Enabled = enable;
        }

    }
}
