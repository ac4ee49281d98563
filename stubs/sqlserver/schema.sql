-- Stand-in schema of the ERP's company database on PostgreSQL (the ERP owns these tables): the
-- columns and types the server's SQL and casts need, and the SQL Server pieces that SQL uses.
SET search_path = public, pg_catalog;
CREATE EXTENSION IF NOT EXISTS citext;

-- T-SQL types and functions
CREATE DOMAIN public.money AS numeric;
CREATE DOMAIN public.datetime AS timestamp(3);
CREATE FUNCTION public.getdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS 'SELECT localtimestamp(3)';
-- bit columns are boolean, compared with 0 and 1 as in kh_Zablokowany=0 or CASE tw_JMSprzInna WHEN 1
CREATE FUNCTION public.bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OPERATOR public.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.bool_eq_int);
CREATE VIEW public.sysobjects AS
    SELECT relname::citext AS name, 'U'::citext AS xtype FROM pg_class WHERE relkind = 'r' AND relnamespace = 'public'::regnamespace
    UNION ALL
    SELECT tgname::citext, 'TR'::citext FROM pg_trigger WHERE NOT tgisinternal;

-- Customers
CREATE TABLE kh__Kontrahent (kh_Id int PRIMARY KEY, kh_Symbol citext, kh_REGON citext, kh_IdRabat int, kh_Cena int,
    kh_WWW citext, kh_EMail citext, kh_PlatOdroczone boolean NOT NULL DEFAULT false, kh_MaxDokKred int NOT NULL DEFAULT 0,
    kh_MaxWartDokKred money NOT NULL DEFAULT 0, kh_MaxWartKred money NOT NULL DEFAULT 0, kh_MaxDniSp int NOT NULL DEFAULT 0,
    kh_Uwagi citext, kh_PrefKontakt citext, kh_IdGrupa int, kh_Zablokowany boolean NOT NULL DEFAULT false,
    kh_Jednorazowy boolean NOT NULL DEFAULT false, kh_Rodzaj int NOT NULL DEFAULT 0);
CREATE TABLE adr__Ewid (adr_Id int PRIMARY KEY, adr_IdObiektu int, adr_TypAdresu int, adr_Nazwa citext, adr_NazwaPelna citext,
    adr_Ulica citext, adr_NrDomu citext, adr_NrLokalu citext, adr_Miejscowosc citext, adr_Kod citext,
    adr_IdWojewodztwo int, adr_IdPanstwo int, adr_NIP citext);
CREATE TABLE tel__Ewid (tel_Id serial PRIMARY KEY, tel_IdAdresu int, tel_Faks boolean NOT NULL DEFAULT false, tel_Rodzaj int,
    tel_Nazwa citext, tel_Numer citext, tel_Podstawowy boolean NOT NULL DEFAULT false);
CREATE TABLE kh_CechaKh (ck_Id serial PRIMARY KEY, ck_IdKhnt int, ck_IdCecha int);
CREATE TABLE kh_Pracownik (pk_Id serial PRIMARY KEY, pk_IdKh int, pk_Imie citext, pk_Nazwisko citext, pk_Podstaw boolean NOT NULL DEFAULT false);
CREATE TABLE sl_RodzajKontaktu (rk_Id int PRIMARY KEY, rk_Nazwa citext);
CREATE TABLE nz__Finanse (nzf_Id serial PRIMARY KEY, nzf_IdObiektu int, nzf_TypObiektu int, nzf_Typ int,
    nzf_Wartosc money NOT NULL DEFAULT 0, nzf_Splata money NOT NULL DEFAULT 0, nzf_Zaliczka boolean NOT NULL DEFAULT false);
CREATE TABLE xkh_Ewid (khx_IdSource int, khx_Entry citext);
CREATE TABLE pd_Uzytkownik (uz_Id int PRIMARY KEY, uz_IdKasy int, uz_IdMagazynu int, uz_Identyfikator citext,
    uz_Imie citext, uz_Nazwisko citext);

-- Goods
CREATE TABLE tw__Towar (tw_Id int PRIMARY KEY, tw_IdGrupa int, tw_JednMiarySprz citext, tw_Nazwa citext, tw_Opis citext,
    tw_IdRabat int, tw_Rodzaj int NOT NULL DEFAULT 1, tw_Symbol citext, tw_IdVatSp int, tw_Uwagi citext,
    tw_JMSprzInna boolean NOT NULL DEFAULT false, tw_PodstKodKresk citext, tw_Zablokowany boolean NOT NULL DEFAULT false,
    tw_PKWiU citext, tw_SprzedazMobilna boolean NOT NULL DEFAULT true);
CREATE TABLE tw_JednMiary (jm_IdTowar int, jm_IdJednMiary citext, jm_Przelicznik money);
CREATE TABLE tw_Stan (st_TowId int, st_MagId int, st_Stan money NOT NULL DEFAULT 0, st_StanRez money NOT NULL DEFAULT 0,
    PRIMARY KEY (st_TowId, st_MagId));
CREATE TABLE tw_CechaTw (cht_IdTowar int, cht_IdCecha int);
CREATE TABLE tw_Parametr (twp_NazwaCeny1 citext NOT NULL DEFAULT '', twp_NazwaCeny2 citext NOT NULL DEFAULT '',
    twp_NazwaCeny3 citext NOT NULL DEFAULT '', twp_NazwaCeny4 citext NOT NULL DEFAULT '', twp_NazwaCeny5 citext NOT NULL DEFAULT '',
    twp_NazwaCeny6 citext NOT NULL DEFAULT '', twp_NazwaCeny7 citext NOT NULL DEFAULT '', twp_NazwaCeny8 citext NOT NULL DEFAULT '',
    twp_NazwaCeny9 citext NOT NULL DEFAULT '', twp_NazwaCeny10 citext NOT NULL DEFAULT '');
CREATE TABLE tw_Cena (tc_IdTowar int PRIMARY KEY,
    tc_CenaNetto1 money, tc_CenaNetto2 money, tc_CenaNetto3 money, tc_CenaNetto4 money, tc_CenaNetto5 money,
    tc_CenaNetto6 money, tc_CenaNetto7 money, tc_CenaNetto8 money, tc_CenaNetto9 money, tc_CenaNetto10 money,
    tc_CenaBrutto1 money, tc_CenaBrutto2 money, tc_CenaBrutto3 money, tc_CenaBrutto4 money, tc_CenaBrutto5 money,
    tc_CenaBrutto6 money, tc_CenaBrutto7 money, tc_CenaBrutto8 money, tc_CenaBrutto9 money, tc_CenaBrutto10 money,
    tc_Zysk1 money, tc_Zysk2 money, tc_Zysk3 money, tc_Zysk4 money, tc_Zysk5 money,
    tc_Zysk6 money, tc_Zysk7 money, tc_Zysk8 money, tc_Zysk9 money, tc_Zysk10 money);
CREATE TABLE tw_KodKreskowy (kk_IdTowar int, kk_Kod citext);
CREATE TABLE tw_Komplet (kpl_IdKomplet int, kpl_IdSkladnik int, kpl_Liczba money);
CREATE TABLE xtw_Ewid (twx_IdSource int, twx_Entry citext);
