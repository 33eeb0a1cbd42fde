-- The module's tables and stored procedures, for MariaDB under the SQL Server stand-in.
DELIMITER //
CREATE TABLE MILAVIA_SUPPORT_Category (ID INT AUTO_INCREMENT PRIMARY KEY, ModuleID INT NOT NULL,
  Title NVARCHAR(256), Description NVARCHAR(1000), Roles VARCHAR(256))//
CREATE TABLE MILAVIA_SUPPORT_Topic (ID INT AUTO_INCREMENT PRIMARY KEY, CategoryID INT NOT NULL,
  Scope VARCHAR(16), Title NVARCHAR(256), Status INT, CreatedBy NVARCHAR(256), CreatedDate DATETIME)//
CREATE TABLE MILAVIA_SUPPORT_Message (ID INT AUTO_INCREMENT PRIMARY KEY, TopicID INT NOT NULL,
  Memo LONGTEXT, CreatedBy NVARCHAR(256), CreatedDate DATETIME)//

-- A parameter named like a column is the parameter; the column is written with its table's alias.
CREATE PROCEDURE p_SUPPORT_Category_Load(ID INT)
  SELECT * FROM MILAVIA_SUPPORT_Category c WHERE c.ID = ID//
CREATE PROCEDURE p_SUPPORT_Category_SelectAll(ModuleID INT)
  SELECT * FROM MILAVIA_SUPPORT_Category c WHERE c.ModuleID = ModuleID ORDER BY c.ID//
CREATE PROCEDURE p_SUPPORT_Category_SelectDynamic(WhereCondition TEXT, OrderByExpression TEXT)
BEGIN
  SET @sql = CONCAT('SELECT * FROM MILAVIA_SUPPORT_Category WHERE ', WhereCondition, ' ORDER BY ', OrderByExpression);
  PREPARE statement FROM @sql;
  EXECUTE statement;
  DEALLOCATE PREPARE statement;
END//
CREATE PROCEDURE p_SUPPORT_Category_Insert(OUT ID INT, ModuleID INT, Title NVARCHAR(256),
  Description NVARCHAR(1000), Roles VARCHAR(256))
BEGIN
  INSERT INTO MILAVIA_SUPPORT_Category (ModuleID, Title, Description, Roles) VALUES (ModuleID, Title, Description, Roles);
  SET ID = LAST_INSERT_ID();
END//
CREATE PROCEDURE p_SUPPORT_Category_Update(ID INT, ModuleID INT, Title NVARCHAR(256),
  Description NVARCHAR(1000), Roles VARCHAR(256))
  UPDATE MILAVIA_SUPPORT_Category c SET c.ModuleID = ModuleID, c.Title = Title,
    c.Description = Description, c.Roles = Roles WHERE c.ID = ID//
CREATE PROCEDURE p_SUPPORT_Category_Delete(ID INT)
  DELETE c FROM MILAVIA_SUPPORT_Category c WHERE c.ID = ID//

CREATE PROCEDURE p_SUPPORT_Topic_Load(ID INT)
  SELECT * FROM MILAVIA_SUPPORT_Topic t WHERE t.ID = ID//
CREATE PROCEDURE p_SUPPORT_Topic_Insert(OUT ID INT, CategoryID INT, Scope VARCHAR(16), Title NVARCHAR(256),
  Status INT, CreatedBy NVARCHAR(256), CreatedDate DATETIME)
BEGIN
  INSERT INTO MILAVIA_SUPPORT_Topic (CategoryID, Scope, Title, Status, CreatedBy, CreatedDate)
    VALUES (CategoryID, Scope, Title, Status, CreatedBy, CreatedDate);
  SET ID = LAST_INSERT_ID();
END//
CREATE PROCEDURE p_SUPPORT_Message_Insert(OUT ID INT, TopicID INT, Memo LONGTEXT, CreatedBy NVARCHAR(256),
  CreatedDate DATETIME)
BEGIN
  INSERT INTO MILAVIA_SUPPORT_Message (TopicID, Memo, CreatedBy, CreatedDate) VALUES (TopicID, Memo, CreatedBy, CreatedDate);
  SET ID = LAST_INSERT_ID();
END//

CREATE PROCEDURE p_SUPPORT_Topic_SelectVisible(ModuleID INT, CreatedBy NVARCHAR(256))
  SELECT t.* FROM MILAVIA_SUPPORT_Topic t JOIN MILAVIA_SUPPORT_Category c ON c.ID = t.CategoryID
  WHERE c.ModuleID = ModuleID AND (t.Scope = 'Public' OR t.CreatedBy = CreatedBy) ORDER BY t.ID DESC//
CREATE PROCEDURE p_SUPPORT_Topic_SelectAll(ModuleID INT)
  SELECT t.* FROM MILAVIA_SUPPORT_Topic t JOIN MILAVIA_SUPPORT_Category c ON c.ID = t.CategoryID
  WHERE c.ModuleID = ModuleID ORDER BY t.ID DESC//
CREATE PROCEDURE p_SUPPORT_Message_SelectByTopic(TopicID INT)
  SELECT * FROM MILAVIA_SUPPORT_Message m WHERE m.TopicID = TopicID ORDER BY m.ID//
