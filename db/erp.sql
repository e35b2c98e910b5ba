-- The ERP tables that HrLibraryV1's ErpContext maps.
CREATE TABLE dept (
    kode_dp text PRIMARY KEY,
    nama text
);

CREATE TABLE jabatan (
    kode_jb text PRIMARY KEY,
    nama text
);

CREATE TABLE employee (
    nik text PRIMARY KEY,
    nama text,
    kode_jb text,
    kode_dp text,
    kode_st text
);
