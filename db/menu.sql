-- Menu tables: the same columns in MySQL (jalnotodb) and in SQLite (Jalnotote.db)
CREATE TABLE menucatagory (MenuCatagoryID int(10) NOT NULL, enname varchar(50) default '', CNCatagoryName varchar(50) default '', section int(10) default 0, ShowSeq int(10) default 0, NoShowInAnyCombo tinyint(1) NOT NULL default 0, PRIMARY KEY (MenuCatagoryID));
CREATE TABLE printset (id int(10) NOT NULL, name varchar(50) default '', printers varchar(100) default '', PRIMARY KEY (id));
CREATE TABLE submenu (submenuID varchar(20) NOT NULL, menucatagoryID int(10) default 0, EnDishName varchar(100) default '', CnDishName varchar(100) default '', Price1 double(15,5) default 0, Price3 double(15,5) default -1, hide tinyint(1) default 0, parentid varchar(20) default '', PrintLabel tinyint(1) NOT NULL default 0, AutoDish varchar(200) NOT NULL default '', PRIMARY KEY (submenuID));
CREATE TABLE special (id int(10) NOT NULL, enname varchar(50) default '', cnname varchar(50) default '', price double(15,5) default 0, spcat int(10) default 0, PRIMARY KEY (id));
CREATE TABLE spcat (id int(10) NOT NULL, enname varchar(50) default '', cnname varchar(50) default '', PRIMARY KEY (id));
CREATE TABLE quickspecial (id int(10) NOT NULL, specialid int(10) default 0, seq int(10) default 0, PRIMARY KEY (id));
CREATE TABLE sections (roomid int(10) NOT NULL, enname varchar(50) default '', cnname varchar(50) default '', enable tinyint(1) default 1, ShowSeq int(10) default 0, AnyCombo tinyint(1) NOT NULL default 0, PRIMARY KEY (roomid));
CREATE TABLE tablesections (id int(10) NOT NULL, name varchar(50) default '', autolock tinyint(1) default NULL, PRIMARY KEY (id));
CREATE TABLE tablesetting (id int(10) NOT NULL, tablename varchar(20) default '', sectionid int(10) default 0, PRIMARY KEY (id));
CREATE TABLE description (id int(10) NOT NULL, name varchar(100) default '', StartAmount double(15,5) NOT NULL default 0, GeoLocation varchar(50) NOT NULL default '', DistanceDcharge varchar(100) NOT NULL default '', PRIMARY KEY (id));
CREATE TABLE comboinfo (id int(10) NOT NULL, submenuID varchar(20) default '', items varchar(200) default '', PRIMARY KEY (id));
CREATE TABLE zipmap (zipcode varchar(10) NOT NULL, city varchar(50) default '', charge double(15,5) default 0, lat varchar(20) default '', lng varchar(20) default '', PRIMARY KEY (zipcode));
