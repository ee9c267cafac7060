-- Tabela do exemplo (example/Contact.cs): bool e enum gravados como strings, como faz o DataHelper
CREATE TABLE IF NOT EXISTS Contact (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Deleted CHAR(1) NOT NULL DEFAULT 'F',
    Name VARCHAR(100),
    Favorite CHAR(1) NOT NULL DEFAULT 'F',
    Kind VARCHAR(200),
    CreatedAt DATETIME
);
