CREATE TABLE IF NOT EXISTS options (id integer primary key, reScanOnStartup boolean, firstrun boolean, culture varchar(10), backupOnStartup boolean, keepOrbXAlive boolean, keepFTXAlive boolean, launchSimulator boolean, refreshim boolean, expertmode boolean, keepBaseActive boolean, donationMade boolean);
INSERT INTO options (id, reScanOnStartup, firstrun, culture, backupOnStartup, keepOrbXAlive, keepFTXAlive, launchSimulator, refreshim, expertmode, keepBaseActive, donationMade)
    SELECT 1, 1, 1, 'en-GB', 1, 1, 1, 0, 0, 0, 1, 0 WHERE NOT EXISTS (SELECT 1 FROM options);
CREATE TABLE IF NOT EXISTS profiles (profileID integer primary key autoincrement, SimulatorID integer, name varchar(255));
CREATE TABLE IF NOT EXISTS profileItems (profileID integer, title varchar(255));
CREATE TABLE IF NOT EXISTS simulators (Id integer primary key, fullname varchar(255), shortname varchar(50), sceneryLocation varchar(255), originalSceneryContent text, appPath varchar(255));
CREATE TABLE IF NOT EXISTS SceneryItemGroup (SceneryGroupId integer primary key autoincrement, simulatorID integer, Title varchar(255) NOT NULL);
CREATE TABLE IF NOT EXISTS SceneryListItems (SceneryGroupId integer NOT NULL, title varchar(255) NOT NULL, parentItem varchar(255));
