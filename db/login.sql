/* The login database: the working databases the service lists (GetLoginDatabases: code, name, path;
   scripts/db.sh adds the work database as code 1) and the registered stations that LanlaTra's regclass reads
   as PC_STRUCT through GetDataTableLogin and writes through InsertStation / UpdateStation. */
CREATE TABLE DATABASES (CODE INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(100), PATH VARCHAR(255));
CREATE GENERATOR GEN_STATION_ID;
CREATE TABLE STATION (ID INTEGER NOT NULL PRIMARY KEY, PC_ID VARCHAR(100), PC_NAME VARCHAR(100), INFORMATION VARCHAR(4000),
  CRC INTEGER, TRFLAG SMALLINT);
CREATE VIEW PC_STRUCT AS SELECT ID, PC_ID, PC_NAME, INFORMATION, CRC, TRFLAG FROM STATION;
