-- Settings the EDS client (part 004) reads from the database. Run after the base schema (008 db/schema.sql).
-- Safe to run again.

set client_min_messages = warning;

-- Domestic currency and state: caMain.DefaultMena_ID / DefaultStat_ID (cIsprofinMain.VratDefaultMena/Stat ->
-- Enviroment.GetCDomaciMena_id / GetCDomaciStat_id -> cParametr.DejHodnotu("OO", "GC", ...)), written into
-- every project file that cDataFormu saves and read back when it is opened. The values are the ones
-- cIsprofinMain uses without a database. The table is the one 007 db/pokladna.sql describes (it creates it
-- too, if no other schema has, as does 008 db/schema.sql).
create table if not exists dbo.cParametr (
    id varchar(200) primary key,
    organizace varchar(10),
    modul varchar(10),
    key varchar(150),
    hodnota varchar(1000),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

insert into dbo.cParametr (id, organizace, modul, key, hodnota)
select v.id, 'OO', 'GC', v.key, v.hodnota
  from (values ('OOGCCDomaciMena_id', 'CDomaciMena_id', '0023606f-e733-414a-82da-4cb7156e818b'),
               ('OOGCCDomaciStat_id', 'CDomaciStat_id', 'ea030461-5d41-43cd-954c-66c5323952dd')) v(id, key, hodnota)
 where not exists (select 1 from dbo.cParametr p where p.id = v.id);

-- Code-to-name table of the drop-down lists (006 DropDownSeznam(objekt, polozka), cPrevodniTabulka): the
-- project panel's "forma poskytnutí dotace" (DDFormaDotace -> cFormaDotace: objekt 'cProjekt', polozka
-- 'formaDotace') reads it when the panel is built.
create table if not exists dbo.cPrevodniTabulkaZkratky (
    id uuid primary key default gen_random_uuid(),
    objekt varchar(100),
    polozka varchar(100),
    zkratka varchar(50),
    nazev varchar(255),
    deleted boolean not null default false,
    lastVersion integer not null default 0
);

-- Funding forms of a project (cProjekt / formaDotace); the project type's "dotace" column names one of them.
insert into dbo.cPrevodniTabulkaZkratky (objekt, polozka, zkratka, nazev)
select 'cProjekt', 'formaDotace', v.zkratka, v.nazev
  from (values ('D', 'Dotace'), ('N', 'Návratná finanční výpomoc')) v(zkratka, nazev)
 where not exists (select 1 from dbo.cPrevodniTabulkaZkratky p
                    where p.objekt = 'cProjekt' and p.polozka = 'formaDotace' and p.zkratka = v.zkratka);

-- ---------------------------------------------------------------------------------------------
-- Anonymous client of the EDS form (cCallAppServer.LoginAppServer): the form signs in under this login
-- with the password the code gives, to send a project (cDataFormu, KamSDatyEnum.Webservice).
-- heslo = PasswordTools.GetHash(Password("ANONYMOUS_CLIENT_PASSWORD").Hash, "EDSAnonymniKlient")
-- ---------------------------------------------------------------------------------------------
insert into dbo.cUzivatel (login, heslo, jmeno, prijmeni, platnostOd)
select 'EDSAnonymniKlient', 'A0 03 F1 03 B8 2D F5 B9 E5 05 3D F1 41 28 0C E2', 'EDS', 'Anonymní klient', date '2000-01-01'
 where not exists (select 1 from dbo.cUzivatel where lower(login) = 'edsanonymniklient');
