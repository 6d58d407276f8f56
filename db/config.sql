-- Config.db (SQLite); printerprev.sql is loaded after it
CREATE TABLE config (id INTEGER PRIMARY KEY, configkey varchar(100) NOT NULL, configvalue varchar(255) default '', configtype int default 0, manage int default 1, chinese varchar(255) default '', english varchar(255) default '', description varchar(255) default '', isbool int default 0);
INSERT INTO config VALUES
(1,'DBname','jalnotodb',0,1,'数据库名','Database name','数据库名 DBname',0),
(2,'DBdir','localhost',0,1,'数据库服务器','Database server','数据库服务器 (空 = Localhost)',0),
(3,'AppEdition','1',0,1,'版本','Edition','程序版本',0),
(4,'IfNeedHostFunction','1',0,1,'主机功能','Host function','是否需要主机功能',1),
(5,'Language','1',1,1,'画面语言','Language','默認畫面語言 0English 1中文',0),
(6,'ComPort','COM1',1,1,'来电显示端口','Caller ID port','CallID端口',0),
(7,'SampleChimeseTexT','0',1,1,'简体中文','Simplified Chinese','显示简体中文',1),
(8,'ThirdLanguageName','',1,1,'第三语言','Third language','第三语言名称',0),
(9,'DirectAccessMysqlNotNeedSqliteMenu','0',1,1,'直接读取MySQL菜单','Read menu from MySQL','直接读取MySQL菜单，不需要SQLite菜单',1),
(10,'NetOrderDb','',1,1,'网单数据库','Net order database','网单数据库名',0),
(11,'NetOrderLink','http://127.0.0.1:8088',1,1,'网单网址','Net order link','网单网址',0),
(12,'SeparateNoForEachType','0',2,1,'每种餐类单独编号','Number each order type','每种餐类单独编号',1),
(13,'SeparateNoForDelivery','0',2,1,'外送单独编号','Number delivery apart','外送单独编号',1),
(14,'SeparateNoForDineIn','0',2,1,'堂吃单独编号','Number dine in apart','堂吃单独编号',1),
(15,'SubOrderOldStyle','0',2,1,'旧式分单','Old style sub order','旧式分单',1),
(16,'NotTrimSubItemBlankPreString','0',2,1,'不去除子项空格','Keep sub item blanks','不去除子项前空格',1),
(17,'OrderTypeForPrice3','-1',2,1,'价格3餐类','Order type for price 3','使用价格3的餐类',0),
(18,'CanadaTax','0',3,1,'加拿大税','Canada tax','加拿大税 GST/PST',1),
(19,'PackageCkeckPrintDishDiscount','0',5,1,'打印菜折扣','Print dish discount','打包单打印菜折扣',1),
(20,'creditcardpayment','1',4,1,'信用卡付款','Credit card payment','使用信用卡付款',1),
(21,'TextForTip','Tip',6,1,'小费文字','Tip text','小费文字',0);
CREATE TABLE languages (id INTEGER PRIMARY KEY, BaseTxt varchar(255) NOT NULL, EnTxt varchar(255) default '', CnTxt varchar(255) default '');
INSERT INTO languages VALUES
(1,'Save','Save','保存'),
(2,'Saving','Saving','正在保存'),
(3,'Close','Close','關閉'),
(4,'Total','Total','總計'),
(5,'English/Chinese','English/Chinese','英文/中文');
CREATE TABLE printers (id INTEGER PRIMARY KEY, Pname varchar(100) default '', Lname varchar(50) default '', Language varchar(10) default '2', eatincopies int default 1, carryoutcopies int default 1, kitchencopies int default 1, PrinterPort varchar(100) default '');
INSERT INTO printers VALUES (1,'PDF','Cashier','2',1,1,0,'127.0.0.1');
CREATE TABLE SpecialMethod (id INTEGER PRIMARY KEY, seq int default 0, cnname varchar(20) default '', enname varchar(20) default '');
INSERT INTO SpecialMethod VALUES (1,1,'(清除)','(Clear)'),(2,2,'加','Add'),(3,3,'多','More'),(4,4,'换','Sub'),(5,5,'少','Less'),(6,6,'不要','No'),(7,7,'跟','With'),(8,8,'只要','Only');
CREATE TABLE ordertype (id INTEGER PRIMARY KEY, cnname varchar(20) default '', enname varchar(20) default '', isenable int default 1);
INSERT INTO ordertype VALUES (0,'外送','Delivery',1),(1,'堂吃','Dine In',1),(2,'外等','Wait',1),(3,'來取','PickUp',1),(4,'自助','Buffet',0),(5,'外賣','To Go',1),(6,'汽車外賣','Drive Thou',0);
